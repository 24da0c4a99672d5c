/*
 * Sends one prepared MailMessage through a caller-supplied SmtpClient, in three variants that
 * differ in how SMTP failures are judged and recorded. The customer-dashboard variant and the
 * _evtCal variant read bounce-notification settings from PELRORIO_ENTITY_CONFIG and mark the mail
 * high priority. After sending, they dispose the attachments, may delete the temporary attachment
 * file, and write a per-deal status through a SendEmailSetting_DB built from the shared Logit,
 * LoginId and Email_Show_Limited_Log members. The threshold variant only sends and logs, and
 * reports the outcome through its return value. All three can add failure text to
 * ED_FailureReasons on the MonitorTableParameter, and each disposes the SmtpClient and MailMessage
 * in its finally block, so a caller needs fresh instances for every call.
 */
using System;
using System.ServiceModel;
using System.Net.Mail;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Market.V47.MarketService;
using PelroRio.Services.DocGen.DocumentGeneration.V47.Content;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.CNF;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.CTR_CNTR;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.CTR_CNTR.V2;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.CTR_FX_CNTR;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.STR;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.DealTicket;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.Email;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers.METAL;
using PelroRio.Services.DocGen.DocumentGeneration.V47.RequestHandlers;
using PelroRio.Services.DocGen.DocumentGeneration.V47.DocumentModel;
using PelroRio.Services.SendEmail.V47.Contracts;
using PelroRio.Services.SendEmail.V47.Utility; 
using System.Text;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {

        /// <summary>
        /// Returns true when the mail is sent and either the status write succeeds or
        /// UseEmailQTable is false. It also returns true when an SmtpException is followed by a
        /// successful exception-status write. Every other path returns false. ErrorFlag is a
        /// by-value string, so the values assigned below only reach the status calls made here,
        /// never the caller. FailureReasons is the caller's own StringBuilder, so text appended
        /// here stays visible to the caller after the call returns.
        /// </summary>
        private bool SendEmailUsingSettingCustomerDashboard(SmtpClient smtpserver, MailMessage mail, MonitorTableParameter objPAram, string ENS_ID, Attachment _At, string _attachmentFullFilePath, string _DealNo, string EmailAlertName, bool UseEmailQTable, bool IsAttDelete,StringBuilder  FailureReasons,string ErrorFlag)
        {
            // Filled by ref from the SendEmailSetting_DB calls. Together with their bool result,
            // it decides which message is logged and whether a failure reason is set.
            int RetStatus = 0;
            try
            {
                this.Logit.LogDebugMessage("Inside SendEmailUsingSettingCustomerDashboard function");
                mail.IsBodyHtml = true;
                string UseBounceEmailNotification = "";
                string FailureMailID;
                int ToEmailCount = 0;
                try
                {
                    SendEmailSetting_DB objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                    FailureMailID = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FailureEmailId", 0L, "");
                    UseBounceEmailNotification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseBounceEmailNotification", 0L, "");
                    // Taken before the send and used only in the log line of the failed-recipients
                    // handler.
                    ToEmailCount = mail.To.Count;
                    mail.Priority = MailPriority.High;
                    // The comparison ignores case after ToUpper, so "yes", "Yes" and "y" all
                    // switch bounce handling on. Any other value, including an empty one, leaves
                    // the mail's default delivery notification options unchanged.
                    if (UseBounceEmailNotification.ToUpper() == "YES" || UseBounceEmailNotification.ToUpper() == "Y")
                    {
                        // Asks the SMTP server for delivery status reports on failure or delay.
                        // The extra header that asks for a read notification is added only when
                        // FailureEmailId passes Core_Validator.IsValidEmail.
                        mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
                        if (Core_Validator.IsValidEmail(FailureMailID.Trim()))
                        {
                            mail.Headers.Add("Disposition-Notification-To", FailureMailID.Trim());
                        }
                    }
                    try
                    {
                        // The recipient lists are logged before the AddTestingEmailIDOnly call, so
                        // the log holds them exactly as the caller passed them.
                        for (int i = 0; i < mail.To.Count; i++)
                        {
                            this.Logit.LogInformationMessage("Original TO email id :  " + mail.To[i].ToString());
                        }
                        for (int i = 0; i < mail.CC.Count; i++)
                        {
                            this.Logit.LogInformationMessage("Original CC email id :  " + mail.CC[i].ToString());
                        }
                        this.AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, _DealNo.ToString(), objPAram.ED_EmailAlertName,objPAram);


                        // A synchronous send. A rejected recipient raises
                        // SmtpFailedRecipientsException, other transport errors raise
                        // SmtpException, and any other exception goes to the general catch below.
                        smtpserver.Send(mail);
                        // The status becomes 'Y' only after Send has returned without an
                        // exception.
                        objPAram.ED_EmailStatus = Convert.ToChar("Y");
                        this.Logit.LogInformationMessage("Email sent successfully for action " + EmailAlertName + " : " + _DealNo);
                        // The SMTP catch blocks below set "Y" instead, so the status calls made on
                        // failure get a different flag from the one used on success.
                        ErrorFlag = "N";
                        if (mail != null)
                        {
                            // Disposing the attachments closes their content streams before the
                            // temporary file is deleted below. The finally block disposes them
                            // again on every path.
                            foreach (Attachment _At1 in mail.Attachments)
                            {
                                if (_At1 != null)
                                {
                                    _At1.Dispose();
                                }
                            }
                        }
                        // The temporary file is removed only when the caller passes IsAttDelete as
                        // true. Otherwise it stays on disk.
                        if (IsAttDelete)
                        {
                            this.Logit.LogInformationMessage("attachment deletion logic");
                            string[] emailAttachments = objPAram.ED_EmailFileAttachment.Split(Convert.ToChar("|"));
                            if (emailAttachments.Length > 0)
                            {
                                for (int c = 0; c < emailAttachments.Length; c++)
                                {
                                    this.DeleteTempAttachmentFile(_attachmentFullFilePath);
                                }
                            }
                        }
                        _attachmentFullFilePath = "";
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard TO email : " + mail.To.ToString());
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  CC email: " + mail.CC.ToString());
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  BCC email: " + mail.Bcc.ToString());
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  Deal no: " + objPAram.ED_DealNo.ToString());
                        this.Logit.LogInformationMessage("1UseEmailQTable=true");
                            // With the queue table in use, the result depends on the status write.
                            // Without it, the method returns true directly after a successful
                            // send.
                            if (UseEmailQTable)
                            {
                                this.Logit.LogInformationMessage("2UseEmailQTable=true");
                                if (objSendEmailSetting.UpdateEmailStatusFlag(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref RetStatus, ErrorFlag))
                                {

                                    if (RetStatus != 0)
                                    {
                                        this.Logit.LogInformationMessage("Email status flag processed successfully.");
                                    }
                                    return true;
                                }
                                else
                                {
                                    // A false result with a non-zero RetStatus returns false
                                    // without logging and without setting a failure reason.
                                    if (RetStatus == 0)
                                    {
                                        this.Logit.LogErrorMessage("Email status flag not processed.");
                                        objPAram.ED_FailureReasons = "Email status flag is not updated.";
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                return true;
                            }
                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        // This handler has to come before the SmtpException handler because the
                        // caught type derives from SmtpException, and C# rejects a base-type catch
                        // placed ahead of a derived one. The method returns false here whatever
                        // the exception-status write returns.
                        this.Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                        this.Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                        this.Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                        // Each failure appends a short marker and a trailing comma, so one builder
                        // shared across calls builds up a comma-separated list.
                        FailureReasons.Append("SmtpFailedRecipientsException , Please check log file for more information ").Append(",");
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        ErrorFlag = "Y";
                        // Logs one line for each rejected recipient, with that recipient's own
                        // status code and base exception message.
                        for (int c = 0; c < ex.InnerExceptions.Length; c++)
                        {
                            this.Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[c].FailedRecipient + " , Status Code : " + ex.InnerExceptions[c].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[c].GetBaseException().Message);
                        }
                        this.Logit.LogInformationMessage("ex.InnerExceptions.Length : " + ex.InnerExceptions.Length.ToString() + " ,ToEmailCount : " + ToEmailCount.ToString());
                        objSendEmailSetting.UpdateEmailStatusFlag_ForException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref RetStatus, ErrorFlag);
                        return false;
                    }
                    catch (SmtpException ex)
                    {
                        // The handler builds a new SendEmailSetting_DB instance for the status
                        // write.
                        objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                        this.Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                        this.Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                        this.Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                        FailureReasons.Append("SmtpException , Please check log file for more information ").Append(",");
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        ErrorFlag = "Y";
                        // The result mirrors the status write, not the send. A send that failed
                        // still returns true when UpdateEmailStatusFlag_ForException succeeds,
                        // with ED_EmailStatus left at 'N'.
                        if (objSendEmailSetting.UpdateEmailStatusFlag_ForException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref RetStatus, ErrorFlag))
                        {
                            return true;
                        }
                        else
                        {
                            return false;

                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Catches errors from the config reads, from building the DB object, from
                    // AddTestingEmailIDOnly, from attachment deletion and from the status writes.
                    // The message is added to any existing failure text after a space, and the "1"
                    // tag in the log separates it from the outer handler.
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                    this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard1  :- " + ex.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reached for errors raised before the inner try, such as setting IsBodyHtml or
                // the first debug log. The "2" tag marks it in the log.
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard2 :- " + ex.ToString());
                return false;
            }
            finally
            {
                // The finally block runs after every return above, so the caller's SmtpClient and
                // MailMessage are disposed on success as well as on failure.
                if (mail != null)
                {
                    foreach (Attachment _At1 in mail.Attachments)
                    {
                        if (_At1 != null)
                        {
                            _At1.Dispose();
                        }
                    }
                }
                smtpserver.Dispose();
                mail.Dispose();
                RetStatus = 0;
            }
        }


        /// <summary>
        /// Sends without writing any status. It returns true only when Send returns normally. SMTP
        /// failures are only logged and leave objPAram untouched, so only the two general catch
        /// blocks change ED_EmailStatus or ED_FailureReasons.
        /// </summary>
        private bool SendEmailUsingSettingThresholdLimit(SmtpClient smtpserver, MailMessage mail, MonitorTableParameter objPAram)
        {
            try
            {
                this.Logit.LogDebugMessage("Inside SendEmailUsingSettingThresholdLimit function");
                mail.IsBodyHtml = true;
                string UseBounceEmailNotification = "";
                int ToEmailCount = 0;
                try
                {
                    SendEmailSetting_DB objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                    PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FailureEmailId", 0L, "");
                    UseBounceEmailNotification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseBounceEmailNotification", 0L, "");
                    // Used only in the log line of the failed-recipients handler.
                    ToEmailCount = mail.To.Count;
                    if ((UseBounceEmailNotification.ToUpper() == "YES" || UseBounceEmailNotification.ToUpper() == "Y"))
                    {
                    }
                    try
                    {
                        // A successful send returns true at once. No attachments or temporary
                        // files are handled in this method.
                        smtpserver.Send(mail);
                        this.Logit.LogInformationMessage("Email sent successfully");

                        // The debug lines reuse the CustomerDashboard labels, so log searches for
                        // that name also find entries from this method.
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard TO email : " + mail.To.ToString());
                        this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  CC email: " + mail.CC.ToString());

                        return true;
                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        // Each rejected recipient is logged with its status code and reason, and
                        // the method returns false without recording a status on objPAram.
                        this.Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");

                        this.Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                        this.Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                        for (int i = 0; i < ex.InnerExceptions.Length; i++)
                        {
                            this.Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                        }
                        this.Logit.LogInformationMessage("ex.InnerExceptions.Length : " + ex.InnerExceptions.Length.ToString() + " ,ToEmailCount : " + ToEmailCount.ToString());

                        return false;
                    }
                    catch (SmtpException ex)
                    {
                        objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                        // The handler only logs the exception and its status code, then returns
                        // false with objPAram unchanged.
                        this.Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                        this.Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                        this.Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    // Catches errors outside the SMTP handlers, such as the config reads or
                    // building SendEmailSetting_DB. The exception message is added to the existing
                    // failure text.
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                    this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard1  :- " + ex.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard2 :- " + ex.ToString());
                return false;
            }
            finally
            {
                // No explicit attachment loop is needed here, because MailMessage.Dispose also
                // disposes the mail's attachments.
                smtpserver.Dispose();
                mail.Dispose();
            }

        }



        /// <summary>
        /// This variant treats partial recipient failure as delivered. It reports failure only when
        /// the number of rejected To addresses reaches the To count taken before sending. ErrorFlag
        /// stays empty for every status update it makes.
        /// </summary>
        private bool SendEmailUsingSettingCustomerDashboard_evtCal(SmtpClient smtpserver, MailMessage mail, MonitorTableParameter objPAram, string ENS_ID, Attachment _At, string _attachmentFullFilePath, string _DealNo, string EmailAlertName, bool UseNonRefNumber)
        {
            // RetStatus is filled by ref from UpdateEmailStatusFlag and decides whether the
            // failure-reason text is set.
            int RetStatus = 0;
            string ErrorFlag = "";
            try
            {
                this.Logit.LogDebugMessage("Inside SendEmailUsingSettingCustomerDashboard function");
                mail.IsBodyHtml = true;
                string UseBounceEmailNotification = "";
                string FailureMailID;
                int ToEmailCount = 0;
                // Stays true on success and on partial rejection. It decides whether the status
                // write below runs at all.
                bool flag = true;
                try
                {
                    SendEmailSetting_DB objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                    FailureMailID = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FailureEmailId", 0L, "");
                    UseBounceEmailNotification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseBounceEmailNotification", 0L, "");
                    // Taken before the send. The failed-recipients handler compares the count of
                    // rejected To addresses against it.
                    ToEmailCount = mail.To.Count;
                    mail.Priority = MailPriority.High;
                    if (UseBounceEmailNotification.ToUpper() == "YES" || UseBounceEmailNotification.ToUpper() == "Y")
                    {
                        mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
                        if (Core_Validator.IsValidEmail(FailureMailID.Trim()))
                        {
                            mail.Headers.Add("Disposition-Notification-To", FailureMailID.Trim());
                        }
                    }
                    try
                    {
                        // On success the method does not return here. It falls through to the
                        // shared cleanup and status write, which it shares with a partial
                        // rejection.
                        smtpserver.Send(mail);
                        this.Logit.LogInformationMessage("Email sent successfully for action " + EmailAlertName + " : " + _DealNo);

                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        this.Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");

                        for (int i = 0; i < ex.InnerExceptions.Length; i++)
                        {
                            this.Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                        }
                        this.Logit.LogInformationMessage("ex.InnerExceptions.Length : " + ex.InnerExceptions.Length.ToString() + " ,ToEmailCount : " + ToEmailCount.ToString());

                        // For example, with 3 To addresses and 3 of them rejected, flag becomes false
                        // and the method returns false. With 2 of 3 rejected, the method goes on to
                        // clean up and mark the mail as sent. Rejected CC addresses are not counted.
                        int RejectedToCount = 0;
                        // The nested loops check every rejected address against every To address.
                        // The angle brackets are trimmed so the text can match
                        // MailAddress.Address, and the match is case-sensitive. A To address
                        // listed twice counts twice for one rejection. When the To list is empty,
                        // 0 >= 0 clears flag.
                        foreach (SmtpFailedRecipientException fre in ex.InnerExceptions)
                        {
                            foreach (MailAddress to in mail.To)
                            {
                                if (fre.FailedRecipient.Trim('<', '>') == to.Address)
                                {
                                    RejectedToCount++;
                                }
                            }
                        }
                        if (RejectedToCount >= ToEmailCount)
                        {
                            flag = false;
                        }
                    }
                    catch (SmtpException ex)
                    {
                        // Only ServiceNotAvailable is handled here, with a status update and an
                        // early return. Any other SmtpException clears flag, so no status is
                        // written and the method returns false after the cleanup, unless it is one
                        // rejected recipient other than the only To address (the rest got the mail).
                        if (ex.StatusCode == SmtpStatusCode.ServiceNotAvailable)
                        {
                            // This path writes the status with an empty ErrorFlag, just like a
                            // successful send. It returns before the attachment loop and before
                            // DeleteTempAttachmentFile, so only the finally block's disposal of
                            // the mail happens.
                            objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                            this.Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                            if (objSendEmailSetting.UpdateEmailStatusFlag(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref RetStatus, ErrorFlag))
                            {
                                if (RetStatus != 0)
                                {
                                    // The text replaces any failure reason already set on objPAram
                                    // rather than adding to it.
                                    objPAram.ED_FailureReasons = "Email status flag is updated.";
                                }
                                return true;
                            }
                            else
                            {
                                if (RetStatus == 0)
                                {
                                    objPAram.ED_FailureReasons = "Email status flag is not updated.";
                                }
                                return false;
                            }
                        }
                        else if (!(ex is SmtpFailedRecipientException) || ToEmailCount == 1 && ((SmtpFailedRecipientException)ex).FailedRecipient.Trim('<', '>') == mail.To[0].Address)
                        {
                            flag = false;
                        }
                    }
                    // The cleanup runs after success, partial rejection and failed sends alike, so
                    // the temporary file is deleted even when flag is false and no status is
                    // written.
                    if (mail != null)
                    {
                        foreach (Attachment _At1 in mail.Attachments)
                        {
                            if (_At1 != null)
                            {
                                _At1.Dispose();
                            }
                        }
                    }
                    // Unlike the customer-dashboard variant, no IsAttDelete switch applies here,
                    // so the delete is always attempted.
                    this.DeleteTempAttachmentFile(_attachmentFullFilePath);
                    _attachmentFullFilePath = "";
                    this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard TO email : " + mail.To.ToString());
                    this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  CC email: " + mail.CC.ToString());
                    this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  BCC email: " + mail.Bcc.ToString());
                    this.Logit.LogDebugMessage("SendEmailUsingSettingCustomerDashboard  Deal no: " + objPAram.ED_DealNo.ToString());
                    // The final status write uses a fresh SendEmailSetting_DB instance.
                    objSendEmailSetting = new SendEmailSetting_DB(this.Logit, this.LoginId, this.Email_Show_Limited_Log);
                    // ED_EmailStatus is never set to 'Y' in this method. Success shows only
                    // through the return value and the status write.
                    if (flag)
                    {
                        this.Logit.LogInformationMessage("Before UpdateEmailStatusFlag call 1");
                        if (objSendEmailSetting.UpdateEmailStatusFlag(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref RetStatus, ErrorFlag))
                        {
                            if (RetStatus != 0)
                            {
                                this.Logit.LogInformationMessage("Email status flag processed successfully.");
                                // A successful write replaces the failure reason with the
                                // "updated" text.
                                objPAram.ED_FailureReasons = "Email status flag is updated.";
                            }
                            return true;
                        }
                        else
                        {
                            if (RetStatus == 0)
                            {
                                this.Logit.LogErrorMessage("Email status flag not processed.");
                                objPAram.ED_FailureReasons = "Email status flag is not updated.";
                            }
                            return false;
                        }
                    }
                    else
                    {


                        // When every To recipient was rejected or the send failed, no status is written and
                        // ED_EmailStatus is left unchanged.
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    // Also catches errors from DeleteTempAttachmentFile and from the status
                    // writes. The exception message is added to the existing failure text.
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                    this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard1  :- " + ex.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                this.Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard2 :- " + ex.ToString());
                return false;
            }
            finally
            {
                // Runs after every return above, so the caller's SmtpClient and MailMessage,
                // together with the mail's attachments, are disposed on every path.
                smtpserver.Dispose();
                mail.Dispose();
                RetStatus = 0;
            }
        }
    }
}
