using System;
using System.IO;
using System.Text;
using System.Data;
using System.Net.Mail;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.DataContracts.SendEmailSettings_1;
using System.Data.SqlTypes;
using System.Net.Security;
using SM = System.Net.Mail;
using System.Collections;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Sends the message once and records the result only in objPAram.ED_EmailStatus. Nothing
        /// is thrown to the caller, because every exception ends in one of the catches below. The
        /// MailMessage and its attachments stay with the caller and are not disposed here.
        /// </summary>
        private void SendEmailToRMCustomer_Customer(SmtpClient SmtpServer, MailMessage mail, string _Deal_No, string EmailAlertName, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, long Entity_ID, string ENS_ID, System.Data.DataTable dtReadEmailSettings, MonitorTableParameter objPAram, System.Data.DataTable dtAttachment_termsheet, Attachment attachment, String attachment_path, string customer_id, System.Collections.ArrayList arrAttacmentFileList, string mode)
        {
            try
            {
                // If this lookup adds no address and the message has no CC or Bcc either,
                // SmtpClient.Send throws InvalidOperationException, and the last catch handles it.
                GetTOEmailIDForCustomerOnly(mail, _Deal_No, _Dealtype, dtReadEmailSettings, EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString(), objPAram, customer_id);//get all to email id
                // The status is set to Y before the send. Every catch below resets it to N.
                objPAram.ED_EmailStatus = Convert.ToChar("Y");
                SmtpServer.Send(mail);
                Logit.LogInformationMessage("Email send successfully for deal No " + _Deal_No.ToString() + "and for mode " + mode.ToString());
                // To is cleared only after a successful send. After a failure, the customer
                // address is still on the message.
                mail.To.Clear();
            }
            catch (SmtpFailedRecipientsException ex)
            {
                // SmtpFailedRecipientsException derives from SmtpException, so this catch must
                // stay ahead of the SmtpException one. With the order reversed, the compiler
                // rejects the later clause as unreachable.
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                // InnerExceptions holds one SmtpFailedRecipientException per rejected address.
                // Each one is logged with its own status code and the message of its base
                // exception.
                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                }
            }
            catch (SmtpException ex)
            {
                // Replaces the shared objDB field with a new SendEmailSetting_DB built from Logit,
                // LoginId and Email_Show_Limited_Log. Later calls through objDB on this instance
                // use the new object. Nothing in this catch calls it.
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                objPAram.ED_EmailStatus = Convert.ToChar("N");
            }
            catch (Exception ex)
            {
                // Any other failure ends here with status N. That includes the
                // InvalidOperationException that Send raises when the message has no recipient.
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                Logit.LogErrorMessage("SendEmailToRMCustomer_Customer : " + ex.ToString());
            }
        }
        /// <summary>
        /// Sends an already addressed message once. On success it counts the message and removes
        /// the files it used. TotalEmailCount goes up by one through ref only after a successful
        /// send. FailureReasons gets one comma-terminated entry per SMTP failure, so one builder
        /// can collect the reasons from several calls. Cleanup of attachments and files runs only
        /// on success, and after a failure they are left for the caller.
        /// </summary>
        private void SendEmailToRMCustomer_RM(SmtpClient SmtpServer, MailMessage mail, string _Deal_No, string EmailAlertName, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, long Entity_ID, string ENS_ID, System.Data.DataTable dtReadEmailSettings, MonitorTableParameter objPAram, System.Data.DataTable dtAttachment_termsheet, Attachment attachment, String attachment_path, string customer_id, System.Collections.ArrayList arrAttacmentFileList, string mode, int iAttachCounter, StringBuilder FailureReasons, ref int TotalEmailCount)
        {
            String tmpID = "";
            // Counts the original To and CC addresses as they are logged. For example, two To
            // addresses and one CC address give 3.
            int iTotalIdTesting = 0;
            try
            {
                // The body is sent as HTML whatever the caller set before.
                mail.IsBodyHtml = true;
                Logit.LogDebugMessage("START SendEmailToRMCustomer_RM");

                //orignal ID

                for (int icc = 0; icc < mail.To.Count; icc++)
                {
                    Logit.LogInformationMessage("Original TO email id :  " + mail.To[icc].ToString());
                    iTotalIdTesting++;
                }

                for (int icc = 0; icc < mail.CC.Count; icc++)
                {
                    Logit.LogInformationMessage("Original CC email id :  " + mail.CC[icc].ToString());
                    iTotalIdTesting++;
                }

                // AddTestingEmailIDOnly runs after the original addresses are logged, so the log
                // shows the recipients as they were before this call. Its return value is later
                // checked with File.Exists and deleted when a file by that name exists.
                tmpID = AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, objPAram.ED_DealNo.ToString(), objPAram.ED_EmailAlertName, objPAram);//add testing id

                // ED_EmailStatus and misc2 are set only after Send returns, so on any failure
                // misc2 keeps its earlier value.
                SmtpServer.Send(mail);
                objPAram.ED_EmailStatus = Convert.ToChar("Y");
                objPAram.misc2 = "YES";
                // iAttachCounter is zero-based, so the first message is logged as 1.
                Logit.LogInformationMessage((iAttachCounter+1).ToString() + "-Email send successfully for deal No " + _Deal_No.ToString() + "and for mode " + mode.ToString());
                TotalEmailCount = TotalEmailCount + 1;
                mail.To.Clear();
                mail.CC.Clear();
                // Each attachment is disposed before the deletes below, because an Attachment
                // built from a file path keeps that file open until it is disposed. The disposed
                // objects stay in mail.Attachments.
                if (mail != null)
                {
                    Logit.LogInformationMessage("inside dispose method");
                    foreach (Attachment objAttachment in mail.Attachments)
                    {
                        if (objAttachment != null)
                        {
                            objAttachment.Dispose();
                        }
                    }
                }
                #region delete file after attaching
                String[] strAttachment;
                // ED_EmailFileAttachment holds paths separated by '|'; for example "a.pdf|b.pdf"
                // gives two entries. Split returns at least one element even for an empty string,
                // so the File.Exists checks are what skip empty or missing entries.
                strAttachment = objPAram.ED_EmailFileAttachment.ToString().Split('|');
                if (strAttachment.Length != 0)
                {
                    Logit.LogInformationMessage("inside attachment delete loop");
                    for (short icc = 0; icc < strAttachment.Length; icc++)
                    {
                        if (File.Exists(strAttachment[icc]))
                        {
                            File.Delete(strAttachment[icc]);
                        }
                    }
                }
                // File.Exists returns false for an empty path, so when AddTestingEmailIDOnly
                // returns "" nothing is deleted here.
                if (File.Exists(tmpID))
                {
                    File.Delete(tmpID);
                }
                if (File.Exists(attachment_path))
                {
                    File.Delete(attachment_path);
                }
                #endregion
            }
            catch (SmtpFailedRecipientsException ex)
            {
                // This failure is reported in three places: the log, one entry in FailureReasons,
                // and the monitor row keyed by deal number, alert name and ENS_ID.
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                // Each entry ends with a comma. For example, two failed calls leave two
                // comma-terminated entries one after the other in the same builder.
                FailureReasons.Append("SmtpFailedRecipientsException exception, please check logs for more details ").Append(",");
                String Flag = "Y";
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                }
                // This call sits inside the catch, so any exception it throws is not handled here
                // and reaches the caller.
                objDB.UpdateEmailStatusFlag_ForExceptionCorpaction(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, Flag);//update email status flag in monitor table
            }
            catch (SmtpException ex)
            {
                // objDB is replaced before the update below, so the monitor row is flagged through
                // the new instance.
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                FailureReasons.Append("SmtpException exception, please check logs for more details").Append(",");
                String Flag = "Y";
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                objDB.UpdateEmailStatusFlag_ForExceptionCorpaction(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, Flag);//update email status flag in monitor table
            }
            catch (Exception ex)
            {
                // Non-SMTP failures only log and set N. They add nothing to FailureReasons and do
                // not touch the monitor row. If a file delete fails after a successful send,
                // TotalEmailCount has already been incremented and the status still ends as N.
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                Logit.LogErrorMessage("SendEmailToRMCustomer_RM : " + ex.ToString());
            }
        }


        /// <summary>
        /// Looks up the customer address for the deal, alert and customer id, and adds it to both
        /// mail.To and objPAram.ED_EmailIDTO. Only the first row is used. A null table logs a
        /// warning, and an address that fails IsValidEmail is skipped without a log. An empty table
        /// throws on Rows[0], and the catch logs it, so no exception ever reaches the caller.
        /// </summary>
        private void GetTOEmailIDForCustomerOnly(MailMessage mail, string _Deal_No, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, System.Data.DataTable dtReadEmailSettings, string EmailAlertName, string p1, string p2, MonitorTableParameter objPAram, string customer_id)
        {
            try
            {
                DataTable dt_Print = objDB.GetCustomerEmailID_CorpAction(_Deal_No, EmailAlertName, customer_id);
                if (dt_Print != null)
                {
                    if (IsValidEmail(dt_Print.Rows[0]["email_id"].ToString()))
                    {
                        mail.To.Add(dt_Print.Rows[0]["email_id"].ToString().Trim());
                        objPAram.ED_EmailIDTO = objPAram.ED_EmailIDTO + dt_Print.Rows[0]["email_id"].ToString().Trim() + ',';
                    }
                }
                else
                {
                    Logit.LogWarningMessage("Customer email id not found, please check setup");
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTOEmailIDForCustomerOnly : " + ex.ToString());
            }
        }
        /// <summary>
        /// Sends an already addressed message once. On success it counts the message, records it
        /// through InsertIntoMonitor_ForDocgen, and removes its attachments and temporary files.
        /// None of the catches change ED_EmailStatus, so after a failure the status keeps its value
        /// from before the call. The two SMTP catches append to FailureReasons and flag the monitor
        /// row instead.
        /// </summary>
        private void SendEmailToRMOnly(SmtpClient SmtpServer, MailMessage mail, string _Deal_No, string EmailAlertName, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, long Entity_ID, string ENS_ID, System.Data.DataTable dtReadEmailSettings, MonitorTableParameter objPAram, System.Data.DataTable dtAttachment_termsheet, Attachment attachment, String Document_output_path, string Customer_ID, System.Collections.ArrayList arrAttacmentFileList, string Mode, int iAttachCounter, StringBuilder FailureReasons, ref int TotalEmailCount)
        {
            String tmpID = "";
            try
            {
                //orignal ID

                for (int icc = 0; icc < mail.To.Count; icc++)
                {
                    Logit.LogInformationMessage("Original TO email id :  " + mail.To[icc].ToString());
                }

                for (int icc = 0; icc < mail.CC.Count; icc++)
                {
                    Logit.LogInformationMessage("Original CC email id :  " + mail.CC[icc].ToString());
                }

                tmpID = AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, objPAram.ED_DealNo.ToString(), objPAram.ED_EmailAlertName, objPAram);//add testing id

                // ED_EmailStatus is set to Y and misc2 to "YES" only after Send returns, and
                // TotalEmailCount rises only on that path.
                SmtpServer.Send(mail);
                objPAram.ED_EmailStatus = Convert.ToChar("Y");
                objPAram.misc2 = "YES";
                Logit.LogInformationMessage((iAttachCounter + 1).ToString() + "-Email send successfully for deal No " + _Deal_No.ToString() + "and for mode " + Mode.ToString());
                TotalEmailCount = TotalEmailCount + 1;
                mail.To.Clear();
                mail.CC.Clear();
                // Runs after the recipients are cleared and before cleanup. If it throws, the last
                // catch logs it and the attachments and files below stay in place.
                InsertIntoMonitor_ForDocgen(objPAram);//insert into distribution status table
                if (mail != null)
                {
                    foreach (Attachment objAttachment in mail.Attachments)
                    {
                        if (objAttachment != null)
                        {
                            objAttachment.Dispose();
                        }
                    }
                    // The disposed attachments are also removed, so the message holds none
                    // afterwards.
                    mail.Attachments.Clear();
                }
                if (File.Exists(tmpID))
                {
                    File.Delete(tmpID);
                }
                // Only Document_output_path is deleted here. The '|'-separated list in
                // ED_EmailFileAttachment is not read by this method.
                if (File.Exists(Document_output_path))
                {
                    File.Delete(Document_output_path);
                }
            }
            catch (SmtpFailedRecipientsException ex)
            {
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                FailureReasons.Append("SmtpFailedRecipientsException exception, please check logs for more details").Append(",");
                String Flag = "Y";
                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                }
                // Flag "Y" is written for both SMTP exception types, and an exception from this
                // update reaches the caller.
                objDB.UpdateEmailStatusFlag_ForExceptionCorpaction(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, Flag);//update email status flag in monitor table
            }
            catch (SmtpException ex)
            {
                // objDB is replaced before the update below, so the monitor row is flagged through
                // the new instance.
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                FailureReasons.Append("SmtpException exception, please check logs for more details").Append(",");
                String Flag = "Y";
                objDB.UpdateEmailStatusFlag_ForExceptionCorpaction(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, Flag);//update email status flag in monitor table
            }
            catch (Exception ex)
            {
                // Non-SMTP failures only log. FailureReasons, ED_EmailStatus and the monitor row
                // are left unchanged.
                Logit.LogErrorMessage("SendEmailToRMOnly : " + ex.ToString());
            }
            finally
            {
                // Only this method's copies of the references are cleared. The caller's SmtpClient
                // and MailMessage are not disposed or changed.
                SmtpServer = null;
                mail = null;
            }
        }
        /// <summary>
        /// Sends one already addressed client message. It logs the recipients before
        /// AddTestingEmailIDOnly and logs the message's position as IntArrToEmailIDCnt + 1 after
        /// the send. A success leaves objPAram unchanged. SMTP failures set ED_EmailStatus to N,
        /// and other failures only log. It writes to no monitor table or failure list, and the only
        /// file it deletes is the one named by tmpID.
        /// </summary>
        private void SendEmailClientNotification(SmtpClient SmtpServer, MailMessage mail, string _Deal_No, string EmailAlertName, MonitorTableParameter objPAram, string Mode, int IntArrToEmailIDCnt)
        {
            String tmpID = null;
            try
            {
                tmpID = "";
                mail.IsBodyHtml = true;
                Logit.LogDebugMessage("START SendEmailClientNotification");
                //orignal ID
                for (int icc = 0; icc < mail.To.Count; icc++)
                {
                    Logit.LogInformationMessage("Original TO email id :  " + mail.To[icc].ToString());
                }

                for (int icc = 0; icc < mail.CC.Count; icc++)
                {
                    Logit.LogInformationMessage("Original CC email id :  " + mail.CC[icc].ToString());
                }

                tmpID = AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, objPAram.ED_DealNo.ToString(), objPAram.ED_EmailAlertName, objPAram);//add testing id

                SmtpServer.Send(mail);
                Logit.LogInformationMessage((IntArrToEmailIDCnt + 1).ToString() + "-Email send successfully for deal No " + _Deal_No.ToString() + "and for mode " + Mode.ToString());
                mail.To.Clear();
                mail.CC.Clear();
                if (mail != null)
                {
                    foreach (Attachment objAttachment in mail.Attachments)
                    {
                        if (objAttachment != null)
                        {
                            objAttachment.Dispose();
                        }
                    }
                    mail.Attachments.Clear();
                }
                // File.Exists returns false for an empty path, so nothing is deleted when
                // AddTestingEmailIDOnly returns "".
                if (File.Exists(tmpID))
                {
                    File.Delete(tmpID);
                }
                return;
            }
            catch (SmtpFailedRecipientsException ex)
            {
                // SMTP failures here set the status to N but add nothing to a failure list and
                // flag no monitor row.
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString() + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);
                }
                return;
            }
            catch (SmtpException ex)
            {
                // objDB is replaced with a new instance. Nothing in this catch uses it.
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + ex.ToString());
                Logit.LogErrorMessage("Error status code " + ex.StatusCode.ToString());
                objPAram.ED_EmailStatus = Convert.ToChar("N");
                return;
            }
            catch (Exception ex)
            {
                // This catch leaves ED_EmailStatus unchanged, unlike the two SMTP catches above.
                Logit.LogErrorMessage("SendEmailToRMOnly : " + ex.ToString());
                return;
            }
            finally
            {
                // Each return, whether in the try or in a catch, still runs this block, so the END
                // line is logged on every path.
                Logit.LogDebugMessage("END SendEmailClientNotification");
            }
        }


        /// <summary>
        /// Sends one email per generated corporate-action document to the RM recipients. It does
        /// nothing unless Mode is "RM" in any letter case and the first settings row has IsAttach
        /// "Y". For each attachment event, it loads the generated-file rows for that event's
        /// Data_Value. For each row it builds a new client and message, adds CC and RM To
        /// addresses, attaches the file at the path GetAttachmentFilePath returns, and sends it
        /// with a subject looked up by the row's SecondaryTransactionNumber. A failed send is
        /// logged and the loop continues.
        /// </summary>
        private void SendEmailForCorpAction(string _Deal_No, string EmailAlertName, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, long Entity_ID, string ENS_ID, string Mode, DataTable dtReadEmailSettings, MonitorTableParameter objPAram)
        {
            SmtpClient SmtpServer = null;
            MailMessage mail = null;
            String Document_output_path = String.Empty;
            Attachment attachment = null;
            // dtAttachment_termsheet is never assigned, so GetCC always receives null for it.
            DataTable dtAttachment_termsheet = null;
            // Every exception reaching the outer catch is logged and ends the method. This covers a
            // missing settings row, a null GeneratedFileBytes and an Entity_ID outside the Int32
            // range.
            try
            {
                Logit.LogInformationMessage("MODE : " + Mode.ToString());
                // ToUpper makes the comparison case-insensitive, so "rm" also qualifies. Any other
                // mode falls through to the return without sending.
                if ((Mode.ToUpper() == "RM"))
                {
                    if ((dtReadEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper() == "Y"))
                    {
                        Logit.LogInformationMessage("Attachment start : " + dtReadEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper());

                        DataTable dtAttachmentEventFromEmailEvents = new DataTable("dtAttachmentEventFromEmailEvents");
                        DataTable dtAttachment_termsheet_CorpAction = new DataTable("dtAttachment_termsheet");
                        // This local objDB shadows the shared field, so the database calls below
                        // use this instance and are not affected when the single-message helpers
                        // replace the field.
                        SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                        //get list of attachments
                        dtAttachmentEventFromEmailEvents = objDB.GetAttachmentEventsFromEmailEvent(_Deal_No, EmailAlertName, _Dealtype.ToString(), "NONBOND", "");//corpaction
                        if ((dtAttachmentEventFromEmailEvents.Rows.Count > 0))
                        {
                            Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                            for (int icc = 0; icc < dtAttachmentEventFromEmailEvents.Rows.Count; icc++)
                            {
                                //get generated file 
                                dtAttachment_termsheet_CorpAction = objDB.GetAttachmentFileByte_termsheet_CorpAction(_Deal_No, dtAttachmentEventFromEmailEvents.Rows[icc]["Data_Value"].ToString(), "");
                                if ((dtAttachment_termsheet_CorpAction.Rows.Count > 0))
                                {
                                    //corpaction attachment
                                    for (int ic = 0; ic < dtAttachment_termsheet_CorpAction.Rows.Count; ic++)
                                    {

                                        // A new FailureReasons, SmtpClient and MailMessage are
                                        // created for each file row, so the addresses, subject and
                                        // attachment of one row never carry over to the next.
                                        System.Text.StringBuilder FailureReasons = new StringBuilder();
                                        SmtpServer = new SmtpClient();
                                        // The client is passed by ref, so SmtpServer holds
                                        // whatever client InitializeSMTPObject leaves in it.
                                        InitializeSMTPObject(ref SmtpServer, objPAram, FailureReasons);
                                        mail = new MailMessage();
                                        mail.Body = "PFA,";
                                        GetCC(SmtpServer, mail, _Deal_No, EmailAlertName, _Dealtype, Entity_ID, ENS_ID, dtReadEmailSettings, objPAram, true, dtAttachment_termsheet, FailureReasons);

                                        GetTOEmailIDForRM(mail, _Deal_No, _Dealtype, dtReadEmailSettings, EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString(), objPAram);

                                        // The row's bytes, output extension and
                                        // Document_Output_Path go to GetAttachmentFilePath, with
                                        // EmailAlertName passed twice. The returned path is what
                                        // File.Exists checks next.
                                        Document_output_path = GetAttachmentFilePath((Byte[])dtAttachment_termsheet_CorpAction.Rows[ic]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment_termsheet_CorpAction.Rows[ic]["Document_Output_Path"].ToString());
                                        if (File.Exists(Document_output_path))
                                        {
                                            Logit.LogInformationMessage("Attachment file : " + Document_output_path);
                                            attachment = new Attachment(Document_output_path);
                                            mail.Attachments.Add(attachment);
                                            // The logged index is icc, the event index, so several
                                            // files of one event log the same number.
                                            Logit.LogInformationMessage("Attachment file added in mail object " + (icc).ToString() + " = " + Document_output_path);
                                            DataTable dt_termsheet_subject = objDB.GetAttachmentFileByte_termsheet_CorpAction_EmailSubject(_Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["SecondaryTransactionNumber"].ToString());
                                            // A null subject lookup gives "Invalid setup". An
                                            // empty table throws on Rows[0], and the outer catch
                                            // logs it.
                                            if (dt_termsheet_subject != null)
                                            {
                                                mail.Subject = dt_termsheet_subject.Rows[0]["email_subject"].ToString(); ;
                                            }
                                            else
                                            {
                                                mail.Subject = "Invalid setup";
                                            }
                                            if (Mode.ToUpper() == "RM_CUSTOMER" || Mode.ToUpper() == "CUSTOMER")
                                            {
                                                DataTable dt_customer_corpaction = objDB.GetCustomerEmailID_CorpAction(_Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["SecondaryTransactionNumber"].ToString());
                                                if (dt_customer_corpaction != null)
                                                {
                                                    if (IsValidEmail(dt_customer_corpaction.Rows[0]["email_id"].ToString()))
                                                    {
                                                        mail.To.Add(dt_customer_corpaction.Rows[0]["email_id"].ToString());
                                                    } //print out if not valid email id
                                                }
                                                else
                                                {
                                                    Logit.LogWarningMessage("Customer email id not found, please check setup");
                                                } //print out if no email id found in db
                                            }
                                            // Sending depends on To alone. A row for which
                                            // GetTOEmailIDForRM added nothing is skipped without a
                                            // log, even if CC holds addresses.
                                            if (mail.To.Count > 0)
                                            {
                                                // This inner try keeps a failed send from ending the
                                                // loop. Its catches set no status and write nothing
                                                // to FailureReasons or the monitor table.
                                                try
                                                {
                                                    SmtpServer.Send(mail);
                                                    // Removing the attachment after the send keeps it
                                                    // out of the dispose loop that runs after the row
                                                    // loop, so it is disposed here.
                                                    mail.Attachments.Remove(attachment);
                                                    attachment.Dispose();
                                                    Logit.LogInformationMessage("Attachment count " + mail.Attachments.Count);
                                                    Logit.LogInformationMessage("Email sent successfully for deal no " + _Deal_No.ToString());
                                                }
                                                catch (SmtpFailedRecipientsException ex)
                                                {
                                                    Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                    Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                                }
                                                catch (SmtpException ex)
                                                {
                                                    Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                    Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No attachment was added on this path and the send is
                                            // skipped, so this row produces no email.
                                            Logit.LogErrorMessage("Termsheet attachment path or file not found: " + Document_output_path);
                                            mail.Attachments.Clear();
                                        }
                                    }
                                    // mail is reassigned for every file row, so this loop sees
                                    // only the last row's message. After a successful send its
                                    // attachment was already removed, so there is something to
                                    // dispose here only when that last send failed or was skipped.
                                    if (mail != null)
                                    {
                                        foreach (Attachment objAttachment in mail.Attachments)
                                        {
                                            if (objAttachment != null)
                                            {
                                                objAttachment.Dispose();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An event with no generated-file rows is logged and skipped,
                                    // and the remaining events still run.
                                    Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEventFromEmailEvents.Rows[icc]["Data_Value"].ToString() + " Email will not send.");
                                    Logit.LogInformationMessage("Error email alert called for binary file format not present in docgen tracking table");
                                }
                            }
                        }
                    }
                }
                return;
            }
            catch (System.Exception ex)
            {
                Logit.LogErrorMessage("SendEmailForCorpAction : " + ex.ToString());
                return;
            }
            finally
            {
                // Clearing the locals does not dispose the clients or messages created in the
                // loop.
                SmtpServer = null;
                mail = null;
            }
        }
        /// <summary>
        /// Runs only when Mode is "RM_CUSTOMER" in any letter case and the first settings row has
        /// IsAttach "Y". For each attachment event it makes two passes over the same generated-file
        /// rows. The first pass addresses each message through GetTOEmailIDForRM, and the second
        /// addresses it to the customer found by the row's SecondaryTransactionNumber, so one row
        /// can produce two emails, each with CC from GetCC. Both passes call GetAttachmentFilePath
        /// for the row, look up the subject the same way and send only when To is not empty.
        /// </summary>
        private void SendEmailForCorpAction2(string _Deal_No, string EmailAlertName, PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype, long Entity_ID, string ENS_ID, string Mode, DataTable dtReadEmailSettings, MonitorTableParameter objPAram)
        {
            SmtpClient SmtpServer = null;
            MailMessage mail = null;
            String Document_output_path = String.Empty;
            Attachment attachment = null;
            DataTable dtAttachment_termsheet = null;
            try
            {
                Logit.LogInformationMessage("MODE : " + Mode.ToString());
                // && short-circuits, so with any other Mode the settings table is never indexed
                // and a missing settings row cannot throw.
                if ((Mode.ToUpper() == "RM_CUSTOMER") && (dtReadEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper() == "Y"))
                {
                    Logit.LogInformationMessage("Attachment start : " + dtReadEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper());

                    DataTable dtAttachmentEventFromEmailEvents = new DataTable("dtAttachmentEventFromEmailEvents");
                    DataTable dtAttachment_termsheet_CorpAction = new DataTable("dtAttachment_termsheet");
                    //get list of attachments
                    SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    dtAttachmentEventFromEmailEvents = objDB.GetAttachmentEventsFromEmailEvent(_Deal_No, EmailAlertName, _Dealtype.ToString(), "NONBOND", "");//corpaction
                    if ((dtAttachmentEventFromEmailEvents.Rows.Count > 0))
                    {
                        Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                        for (int icc = 0; icc < dtAttachmentEventFromEmailEvents.Rows.Count; icc++)
                        {
                            //get generated file 
                            dtAttachment_termsheet_CorpAction = objDB.GetAttachmentFileByte_termsheet_CorpAction(_Deal_No, dtAttachmentEventFromEmailEvents.Rows[icc]["Data_Value"].ToString(), "");
                            if ((dtAttachment_termsheet_CorpAction.Rows.Count > 0))
                            {
                                //for RM
                                for (int ic = 0; ic < dtAttachment_termsheet_CorpAction.Rows.Count; ic++)
                                {

                                    System.Text.StringBuilder FailureReasons = new StringBuilder();
                                    SmtpServer = new SmtpClient();
                                    InitializeSMTPObject(ref SmtpServer, objPAram, FailureReasons);
                                    mail = new MailMessage();
                                    mail.Body = "PFA,";
                                    GetCC(SmtpServer, mail, _Deal_No, EmailAlertName, _Dealtype, Entity_ID, ENS_ID, dtReadEmailSettings, objPAram, true, dtAttachment_termsheet, FailureReasons);

                                    // Only this first pass calls GetTOEmailIDForRM. The customer
                                    // address is added only in the second pass below.
                                    GetTOEmailIDForRM(mail, _Deal_No, _Dealtype, dtReadEmailSettings, EmailAlertName, objPAram.ED_Template_ID, objPAram.Entity_ID.ToString(), objPAram);

                                    Document_output_path = GetAttachmentFilePath((Byte[])dtAttachment_termsheet_CorpAction.Rows[ic]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment_termsheet_CorpAction.Rows[ic]["Document_Output_Path"].ToString());
                                    if (File.Exists(Document_output_path))
                                    {
                                        Logit.LogInformationMessage("Attachment file : " + Document_output_path);
                                        attachment = new Attachment(Document_output_path);
                                        mail.Attachments.Add(attachment);
                                        // The logged index is icc, the event index, not the file
                                        // row index ic.
                                        Logit.LogInformationMessage("Attachment file added in mail object " + (icc).ToString() + " = " + Document_output_path);
                                        DataTable dt_termsheet_subject = objDB.GetAttachmentFileByte_termsheet_CorpAction_EmailSubject(_Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["SecondaryTransactionNumber"].ToString());
                                        // A null subject table gives "Invalid setup". An empty
                                        // table throws on Rows[0], and the outer catch logs
                                        // it.
                                        if (dt_termsheet_subject != null)
                                        {
                                            mail.Subject = dt_termsheet_subject.Rows[0]["email_subject"].ToString(); ;
                                        }
                                        else
                                        {
                                            mail.Subject = "Invalid setup";
                                        }
                                        //send mail
                                        if (mail.To.Count > 0)
                                        {
                                            // A failed send is logged here and the loop goes on to
                                            // the next row. No status, FailureReasons entry or
                                            // monitor flag is written.
                                            try
                                            {
                                                SmtpServer.Send(mail);
                                                // Removing the attachment after the send keeps it
                                                // out of the later dispose loop, so it is disposed here.
                                                mail.Attachments.Remove(attachment);
                                                attachment.Dispose();
                                                Logit.LogInformationMessage("Attachment count " + mail.Attachments.Count);
                                                Logit.LogInformationMessage("Email sent successfully for deal no " + _Deal_No.ToString());
                                            }
                                            catch (SmtpFailedRecipientsException ex)
                                            {
                                                Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                            catch (SmtpException ex)
                                            {
                                                Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogErrorMessage("Termsheet attachment path or file not found: " + Document_output_path);
                                        mail.Attachments.Clear();
                                    }
                                }
                                // mail holds only the last row's message from the RM pass, so only
                                // its remaining attachment, if that send failed or was skipped, is
                                // disposed here.
                                if (mail != null)
                                {
                                    foreach (Attachment objAttachment in mail.Attachments)
                                    {
                                        if (objAttachment != null)
                                        {
                                            objAttachment.Dispose();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A missing file set is logged here and logged again by the
                                // customer pass, which tests the same row count.
                                Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEventFromEmailEvents.Rows[icc]["Data_Value"].ToString() + " Email will not send.");
                                Logit.LogInformationMessage("Error email alert called for binary file format not present in docgen tracking table");
                            }
                            //for customer now

                            if ((dtAttachment_termsheet_CorpAction.Rows.Count > 0))
                            {
                                for (int ic = 0; ic < dtAttachment_termsheet_CorpAction.Rows.Count; ic++)
                                {

                                    System.Text.StringBuilder FailureReasons = new StringBuilder();
                                    SmtpServer = new SmtpClient();
                                    InitializeSMTPObject(ref SmtpServer, objPAram, FailureReasons);
                                    mail = new MailMessage();
                                    mail.Body = "PFA,";
                                    GetCC(SmtpServer, mail, _Deal_No, EmailAlertName, _Dealtype, Entity_ID, ENS_ID, dtReadEmailSettings, objPAram, true, dtAttachment_termsheet, FailureReasons);


                                    // Only the first row of the customer lookup is used. A null
                                    // table or an address failing IsValidEmail adds no customer
                                    // address. An empty table throws on Rows[0] into the outer
                                    // catch, which stops this event and every later one.
                                    DataTable dt_customer_corpaction = objDB.GetCustomerEmailID_CorpAction(_Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["SecondaryTransactionNumber"].ToString());
                                    if (dt_customer_corpaction != null)
                                    {
                                        if (IsValidEmail(dt_customer_corpaction.Rows[0]["email_id"].ToString()))
                                        {
                                            mail.To.Add(dt_customer_corpaction.Rows[0]["email_id"].ToString());
                                        } //print out if not valid email id
                                    }
                                    else
                                    {
                                        Logit.LogWarningMessage("Customer email id not found, please check setup");
                                    } //print out if no email id found in db

                                    //corpaction attachment

                                    Document_output_path = GetAttachmentFilePath((Byte[])dtAttachment_termsheet_CorpAction.Rows[ic]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment_termsheet_CorpAction.Rows[ic]["Document_Output_Path"].ToString());
                                    if (File.Exists(Document_output_path))
                                    {
                                        Logit.LogInformationMessage("Attachment file : " + Document_output_path);
                                        attachment = new Attachment(Document_output_path);
                                        mail.Attachments.Add(attachment);
                                        Logit.LogInformationMessage("Attachment file added in mail object " + (icc).ToString() + " = " + Document_output_path);
                                        // The subject comes from the same lookup as in the RM
                                        // pass. A null table gives "Invalid setup", and an empty
                                        // table throws into the outer catch.
                                        DataTable dt_termsheet_subject = objDB.GetAttachmentFileByte_termsheet_CorpAction_EmailSubject(_Deal_No, EmailAlertName, dtAttachment_termsheet_CorpAction.Rows[ic]["SecondaryTransactionNumber"].ToString());
                                        if (dt_termsheet_subject != null)
                                        {
                                            mail.Subject = dt_termsheet_subject.Rows[0]["email_subject"].ToString(); ;
                                        }
                                        else
                                        {
                                            mail.Subject = "Invalid setup";
                                        }
                                        //send mail
                                        if (mail.To.Count > 0)
                                        {
                                            try
                                            {
                                                // After a successful send the attachment is removed
                                                // and disposed here, which keeps it out of the
                                                // dispose loop that runs after the rows.
                                                SmtpServer.Send(mail);
                                                mail.Attachments.Remove(attachment);
                                                attachment.Dispose();
                                                Logit.LogInformationMessage("Attachment count " + mail.Attachments.Count);
                                                Logit.LogInformationMessage("Email sent successfully for deal no " + _Deal_No.ToString());
                                            }
                                            catch (SmtpFailedRecipientsException ex)
                                            {
                                                Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                            catch (SmtpException ex)
                                            {
                                                Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                Logit.LogErrorMessage("Error in email sending : " + ex.ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogErrorMessage("Termsheet attachment path or file not found: " + Document_output_path);
                                        mail.Attachments.Clear();
                                    }
                                }
                                // Only the last customer message is reached here, and it holds an
                                // attachment only if its send failed or was skipped.
                                if (mail != null)
                                {
                                    foreach (Attachment objAttachment in mail.Attachments)
                                    {
                                        if (objAttachment != null)
                                        {
                                            objAttachment.Dispose();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This repeats the RM pass's log for the same event, because both
                                // passes test the same row count.
                                Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEventFromEmailEvents.Rows[icc]["Data_Value"].ToString() + " Email will not send.");
                                Logit.LogInformationMessage("Error email alert called for binary file format not present in docgen tracking table");
                            }
                        }
                    }
                }
                return;
            }
            catch (System.Exception ex)
            {
                // Every exception reaching the outer catch is logged, and a
                // failure in one event stops all events that come after it.
                Logit.LogErrorMessage("SendEmailForCorpAction2 : " + ex.ToString());
                return;
            }
            finally
            {
                // Clearing the locals does not dispose the clients or messages created in either
                // pass.
                SmtpServer = null;
                mail = null;
            }
        }
    }
}
