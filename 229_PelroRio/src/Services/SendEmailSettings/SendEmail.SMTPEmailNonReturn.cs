/*
 * Sends one prepared alert email either by SMTP or by handing it to the FIXRFA notification
 * service, and reports the outcome by changing the caller's MonitorTableParameter rather than by
 * returning a value. The code first applies bounce-notification settings from entity config and
 * lets AddTestingEmailIDOnly adjust the message. It then flattens the To and CC lists into
 * comma-separated strings on objGesterAPI, and the ens_misc9 setting picks which channel sends.
 * SMTP errors append to FailureReasons, mark the status 'N' and update the database; any other
 * exception marks 'N' and appends its message to ED_FailureReasons. The finally block disposes the
 * attachments, the SmtpClient and the MailMessage, so the caller must not reuse either object
 * after the call.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Text;
using PelroRio.Services.Class;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using PelroRio.SVCLib.Core.LSS;
using Aspose.Words;using System.Threading;
using System.Security.Cryptography.X509Certificates;
using PelroRio.NDLib.Core.Com;

using System.Xml.Serialization;
using System.IO.Compression;
using Aspose.Pdf;
using PelroRio.Services.svcFIXRFAService;

using FMSBuyTemplate;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.APIresponseclient;
using PelroRio.NDLib.Shared.Lookup.Dictionaries.StringDictionaries.GenericDict;
using static PelroRio.NDLib.Shared.Lookup.Extensions.Tools.HtmlToPdf.ModEssential;
using PelroRio.Services.MasterDB;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// ens_misc9 is expected as "VALUE" or "VALUE:seconds". FailureReasons is the caller's
        /// StringBuilder, so text appended here stays visible after the call. ErrorFlag is a string
        /// passed by value, so setting it here only affects the database calls in this method.
        /// </summary>
        private void SendSMTPEmailNonReturn(SmtpClient smtpserver, MailMessage mail, MonitorTableParameter objPAram, string ENS_ID, Attachment _At, string _attachmentFullFilePath, string _DealNo, string EmailAlertName, bool UseEmailQTable, bool IsAttDelete, StringBuilder FailureReasons, string ErrorFlag, clsGesterAPI objGesterAPI, string ens_misc9)
        {
            StringBuilder _sb;
            string AllEmailAddr = "";
            int Counter = 0;
            FIXResponseAndNotificationClient client = null;
            PelroRioServiceProvider oServicerProvider = null;
            string misc9value = string.Empty;
            string misc9time = string.Empty;

            try
            {
                Logit.LogDebugMessage("Inside SendSMTPEmailNonReturn function");
                mail.IsBodyHtml = true;

                // The config values are read once per send, not cached across calls.
                string failureEmailID;
                string UseBounceEmailNotification = "";
                int ToCounter = 0;
                try
                {
                    _sb = new StringBuilder();
                    SendEmailSetting_DB objSendEmailSetting_DB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    // Convert.ToString turns a null config value into an empty string, so the Trim
                    // and ToUpper calls below don't need a null check.
                    failureEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FailureEmailId", 0, ""));
                    UseBounceEmailNotification = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseBounceEmailNotification", 0, ""));
                    // The To count is taken before AddTestingEmailIDOnly runs and is used only in
                    // the failed-recipients log line.
                    ToCounter = mail.To.Count;
                    mail.Priority = MailPriority.High;
                    // The match ignores case, so "yes" and "y" both turn bounce handling on, while
                    // values such as "true" leave it off.
                    if (UseBounceEmailNotification.ToUpper() == "YES" || UseBounceEmailNotification.ToUpper() == "Y")
                    {
                        // Asks the server for delivery-status notices only when delivery fails or
                        // is delayed, never on success.
                        mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
                        if (Core_Validator.IsValidEmail(failureEmailID.Trim()))
                        {
                            // An invalid failure address skips this header, but the
                            // delivery-notification options set above still apply.
                            mail.Headers.Add("Disposition-Notification-To", failureEmailID.Trim());
                        }
                    }
                    try
                    {
                        // Runs before the recipient lists are copied into objGesterAPI, so any
                        // change it makes to mail reaches both the SMTP path and the FIXRFA
                        // request.
                        AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, _DealNo.ToString(), objPAram.ED_EmailAlertName, objPAram);
                        // Builds "a,b," one entry at a time, and the trailing comma is cut off
                        // below.
                        AllEmailAddr = "";
                        for (int intCounter = 0; intCounter < mail.To.Count; intCounter++)
                        {
                            Logit.LogInformationMessage("Original TO email id :  " + mail.To[intCounter].ToString());
                            AllEmailAddr = AllEmailAddr + mail.To[intCounter].ToString() + ",";
                        }
                        if (mail.To.Count > 0)
                        {
                            AllEmailAddr = AllEmailAddr.Substring(0, AllEmailAddr.LastIndexOf(","));
                            /*checkForToAddressAccessibility_of_Gester_API - starts*/
                            objGesterAPI.TOrecipients = AllEmailAddr;
                            _sb.Append(AllEmailAddr);
                            /*checkForToAddressAccessibility_of_Gester_API - ends*/
                        }
                        else
                        { objGesterAPI.TOrecipients = ""; }


                        // The buffer is reset so the CC string doesn't carry over the To
                        // addresses.
                        AllEmailAddr = "";
                        for (int intCounter = 0; intCounter < mail.CC.Count; intCounter++)
                        {
                            Logit.LogInformationMessage("Original CC email id :  " + mail.CC[intCounter].ToString());
                            AllEmailAddr = AllEmailAddr + mail.CC[intCounter].ToString() + ",";
                        }
                        if (mail.CC.Count > 0)
                        {
                            AllEmailAddr = AllEmailAddr.Substring(0, AllEmailAddr.LastIndexOf(","));
                            /*checkForToAddressAccessibility_of_Gester_API - starts*/
                            objGesterAPI.CCrecipients = AllEmailAddr;
                            /*checkForToAddressAccessibility_of_Gester_API - ends*/
                        }
                        else
                        { objGesterAPI.CCrecipients = ""; }

                        Logit.LogInformationMessage("Gester API calling start..");

                        // Example: "fixrfa:5" gives misc9value "FIXRFA" and misc9time "5". A value
                        // with no colon gets time "0". Two or more colons match neither case, so
                        // misc9value stays empty and the message goes by SMTP.
                        string[] strSplit = ens_misc9.ToString().Split(':');
                        int strLength = strSplit.Length;
                        switch (strLength)
                        {
                            case 1:
                                misc9value = strSplit[0].ToUpper();
                                misc9time = "0";
                                break;
                            case 2:
                                misc9value = strSplit[0].ToUpper();
                                misc9time = strSplit[1].ToUpper();
                                break;
                        }
                        // FIXRFA path: the message is never given to smtpserver; the recipient
                        // strings and the Gester fields are copied into an
                        // EmailNotificationDetails request instead.
                        if (misc9value.ToUpper() == "FIXRFA")
                        {
                            Logit.LogInformationMessage("misc9, FIXRFA starts");
                            /*check individully for SMTP/FIXRFA - start*/
                            oServicerProvider = new PelroRioServiceProvider();
                            Logit.LogInformationMessage("oServicerProvider object created.");

                            Logit.LogInformationMessage("oMutexRFQGenerator declare");
                            IFIXResponseAndNotification oMutexRFQGenerator = null;
                            oMutexRFQGenerator = oServicerProvider.MutexRFQGeneratorService();
                            Logit.LogInformationMessage("oMutexRFQGenerator object created.");

                            EmailNotificationDetails objDCFIXRFA = null;
                            Logit.LogInformationMessage("objDCFIXRFA declare");
                            objDCFIXRFA = new EmailNotificationDetails();
                            Logit.LogInformationMessage("objDCFIXRFA object created.");

                            objDCFIXRFA.TOEmail = objGesterAPI.TOrecipients;
                            objDCFIXRFA.CCEmail = objGesterAPI.CCrecipients;
                            // BCC addresses on the MailMessage are not forwarded to the FIXRFA
                            // request.
                            objDCFIXRFA.BCCEmail = "";
                            objDCFIXRFA.ENS_ID = objGesterAPI.ENS_ID;
                            objDCFIXRFA.EventName = objGesterAPI.EventName;
                            objDCFIXRFA.EmailSubject = objGesterAPI.subject;
                            objDCFIXRFA.EmailBody = objGesterAPI.GesterEmailBody;
                            Logit.LogDebugMessage(objGesterAPI.GesterEmailBody);
                            objDCFIXRFA.AttachmentFileName = objGesterAPI.AttachmentFileName;
                            objDCFIXRFA.EmailDocuments = objGesterAPI.GesterAttachmentFileByte;
                            objDCFIXRFA.NoteMasterID = objGesterAPI.NoteMasterID;
                            objDCFIXRFA.DOCID = objGesterAPI.DOCID;
                            Logit.LogInformationMessage("DOCID: " + objGesterAPI.DOCID);
                            Logit.LogInformationMessage("START FIXRFA SendEmailNotification call.");
                            // These three checks only write log lines and do not change control
                            // flow.
                            if (!oMutexRFQGenerator.Equals(null))
                            {
                                Logit.LogInformationMessage("oMutexRFQGenerator is not null");
                            }
                            if (!objDCFIXRFA.Equals(null))
                            {
                                Logit.LogInformationMessage("objDCFIXRFA is not null");
                            }
                            if (!oServicerProvider.Equals(null))
                            {
                                Logit.LogInformationMessage("oServicerProvider is not null");
                            }
                            Logit.LogInformationMessage("before UpdateFIXRFASEND_Misc7 call");
                            // The record update happens before the service call, so it has already
                            // been made even if SendEmailNotification throws.
                            objSendEmailSetting_DB.UpdateFIXRFASEND_Misc7(objGesterAPI.NoteMasterID, objGesterAPI.EventName, objGesterAPI.ENS_ID, "N");
                            oMutexRFQGenerator.SendEmailNotification(objDCFIXRFA);
                            Logit.LogInformationMessage("END FIXRFA SendEmailNotification call.");
                            Logit.LogInformationMessage("CloseMutexRFQGeneratorService close.");

                            Logit.LogInformationMessage("Email sent to FIXRFA service for action " + EmailAlertName + " : " + _DealNo);
                            // Blocks the calling thread for the configured seconds, e.g.
                            // "FIXRFA:3" waits 3000 ms. A time part that isn't an integer throws
                            // here, after the notification was already sent, and ends in the
                            // general catch that marks the status 'N'.
                            Thread.Sleep(Convert.ToInt32(misc9time) * 1000);
                            /*check individully for SMTP/FIXRFA - end*/
                        }
                        else
                        {
                            Logit.LogInformationMessage("normal email call.");
                            // Only this call can raise the two Smtp exceptions caught below.
                            smtpserver.Send(mail);
                            Logit.LogInformationMessage("Email sent successfully for action " + EmailAlertName + " : " + _DealNo);
                        }

                        // Attachments are disposed right after sending so their file handles are
                        // released before the deletion step below.
                        if (mail != null)
                        {
                            //Dispose Message attachment resources or else locked by AGENT process
                            foreach (Attachment item in mail.Attachments)
                            {
                                if (item != null)
                                {
                                    item.Dispose();
                                }
                            }
                        }

                        // Deletion runs only after a send that did not throw, because any
                        // exception skips straight to a catch block.
                        if (IsAttDelete)
                        {
                            Logit.LogInformationMessage("attachment deletion logic");
                            string[] _attFullName = objPAram.ED_EmailFileAttachment.Split(Convert.ToChar("|"));
                            if (_attFullName.Length != 0)
                            {
                                for (int iAttCounter = 0; iAttCounter < _attFullName.Length; iAttCounter++)
                                {
                                    DeleteTempAttachmentFile(_attachmentFullFilePath);
                                }
                            }
                        }
                        _attachmentFullFilePath = "";
                        // MailAddressCollection.ToString writes each list as comma-separated
                        // addresses.
                        Logit.LogDebugMessage("SendSMTPEmailNonReturn TO email : " + mail.To.ToString());
                        Logit.LogDebugMessage("SendSMTPEmailNonReturn  CC email: " + mail.CC.ToString());
                        Logit.LogDebugMessage("SendSMTPEmailNonReturn  BCC email: " + mail.Bcc.ToString());
                        Logit.LogDebugMessage("SendSMTPEmailNonReturn  Deal no: " + objPAram.ED_DealNo.ToString());
                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                        Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                        Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());

                        FailureReasons.Append("SmtpFailedRecipientsException , Please check log file for more information ").Append(",");
                        // Convert.ToChar("N") yields the single character 'N', which marks the
                        // email as not sent.
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        ErrorFlag = "Y";                        
                        // Logs each rejected address with its own status code and base error
                        // message.
                        for (int iCounter = 0; iCounter < ex.InnerExceptions.Length; iCounter++)
                        {                           
                            Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[iCounter].FailedRecipient + " , Status Code : " + ex.InnerExceptions[iCounter].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[iCounter].GetBaseException().Message);
                        }
                        Logit.LogInformationMessage("ex.InnerExceptions.Length : " + ex.InnerExceptions.Length + " ,ToEmailCount : " + ToCounter);
                        // Counter is passed by ref, so the database call can change it; the
                        // finally block sets it back to 0.
                        objSendEmailSetting_DB.UpdateEmailStatusFlag_ForException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref Counter, ErrorFlag);
                    }
                    catch (SmtpException ex)
                    {
                        objSendEmailSetting_DB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                        Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                        Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                        Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());

                        FailureReasons.Append("SmtpException , Please check log file for more information ").Append(",");
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        ErrorFlag = "Y";
                        // Same status update as the recipients case, using the same deal number,
                        // alert name and ENS_ID.
                        objSendEmailSetting_DB.UpdateEmailStatusFlag_ForException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref Counter, ErrorFlag);
                    }
                }
                catch (Exception ex)
                {

                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                    Logit.LogErrorMessage("SendSMTPEmailNonReturn1  :- " + ex.ToString());
                }
                // The finally block still runs before this return.
                return;
            }
            catch (Exception ex)
            {
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                Logit.LogErrorMessage("SendSMTPEmailNonReturn2 :- " + ex.ToString());
                return;
            }
            finally
            {
                #region attachment deletion logic
                if (mail != null)
                {
                    //Dispose Message attachment resources or else locked by AGENT process
                    foreach (Attachment item in mail.Attachments)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                }
                // Disposing the SmtpClient here means the caller needs a new client for each call
                // to this method.
                smtpserver.Dispose();
                mail.Dispose();
                Counter = 0;
                if (client != null) client.CloseOrAbortServiceChannel();
                misc9value = null;
                misc9time = null;
                #endregion
            }
        }
    }
}
