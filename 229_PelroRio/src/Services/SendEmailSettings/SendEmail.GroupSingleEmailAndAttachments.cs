/*
 * Builds and sends outgoing deal emails with System.Net.Mail, and records what was sent on a
 * MonitorTableParameter. Helpers set the sender, add recipients, attach files and build an HTML
 * body on a shared MailMessage before SendGroupEmail or SendSingleEmail sends it. Each step copies
 * what it added into objParams/objPAram fields, such as the recipients, attachment paths, body and
 * status. Most helpers catch and log their own exceptions instead of throwing, so a failed step
 * leaves the message partly built and the caller is not told unless the method returns a bool. The
 * send methods then dispose attachments so the generated files on disk can be deleted.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Web;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Faults;
namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        # region private method
        /// <summary>
        /// Disposes every attachment on the message, which releases any file stream it holds, and
        /// then empties the collection. A null message does nothing, and any exception is logged
        /// rather than thrown.
        /// </summary>
        private void DisposeAttachmentObject(MailMessage mail)
        {
            try
            {
                if (mail != null)
                {
                    foreach (Attachment att in mail.Attachments)
                    {
                        if (att != null)
                        {
                            att.Dispose();
                        }
                    }
                    // Clearing after disposing keeps the message from holding attachments that
                    // were already disposed, in case it is sent again.
                    mail.Attachments.Clear();

                }
            }
            catch (Exception ex) { Logit.LogErrorMessage("DisposeAttachmentObject : " + ex.ToString()); }
        }

        /// <summary>
        /// Adds each entry of the list to the To, CC or Bcc collection, as chosen by TOCCType. The
        /// type is compared without regard to case. Any other value adds nothing.
        /// </summary>
        private void AddEmailIDFromArrayList(MailMessage mail, string TOCCType, ArrayList arrTOSingleGroup, MonitorTableParameter objParams)
        {
            try
            {


                // The three branches are independent ifs, not else-ifs, but a single TOCCType
                // value can match at most one of them.
                if (TOCCType.ToUpper() == "TO")
                {
                    for (int i = 0; i < arrTOSingleGroup.Count; i++)
                    {
                        // MailAddressCollection.Add parses the text and throws on a malformed
                        // address. The catch below then logs it and skips the rest of the list,
                        // while addresses added earlier stay on the message.
                        mail.To.Add(arrTOSingleGroup[i].ToString());

                        objParams.ED_EmailIDTO = objParams.ED_EmailIDTO + arrTOSingleGroup[i].ToString().Trim() + ",";
                    }
                }
                if (TOCCType.ToUpper() == "CC")
                {
                    for (int iCC = 0; iCC < arrTOSingleGroup.Count; iCC++)
                    {
                        mail.CC.Add(arrTOSingleGroup[iCC].ToString());
                        objParams.ED_EmailIDCC = objParams.ED_EmailIDCC + arrTOSingleGroup[iCC].ToString().Trim() + ",";
                    }
                }

                if (TOCCType.ToUpper() == "BCC")
                {
                    for (int iBCC = 0; iBCC < arrTOSingleGroup.Count; iBCC++)
                    {
                        mail.Bcc.Add(arrTOSingleGroup[iBCC].ToString());
                        objParams.ED_EmailIDBCC = objParams.ED_EmailIDBCC + arrTOSingleGroup[iBCC].ToString().Trim() + ",";
                    }
                }
            }
            catch (Exception ex) { Logit.LogErrorMessage("AddEmailIDFromArrayList : " + ex.ToString()); }
            finally
            {
                // Runs whether or not an exception was caught.
                Logit.LogInformationMessage("END AddEmailIDFromArrayList");
            }
        }

        /// <summary>
        /// Sends one message whose recipients were collected per group or single entry. It logs the
        /// addresses and then resets the recipient lists so the same MailMessage can be reused. The
        /// outcome is written to objParams.ED_EmailStatus, and nothing is returned.
        /// </summary>
        private void SendGroupEmail(SmtpClient SmtpServer, MailMessage mail, StringBuilder FailureReasons, string AttachFilePath_termsheet, MonitorTableParameter objParams, string AttachmentType, string Deal_No, int intdtGrp)
        {
            string Out_File = "";
            try
            {
                // With no addresses in any of the three lists the send is skipped. ED_EmailStatus
                // is left as it was, but the clean-up below still runs.
                if (mail.To.Count > 0 || mail.CC.Count > 0 || mail.Bcc.Count > 0)
                {
                    // Runs before Send, so any change it makes to the message is in place when it
                    // goes out. The path it returns is deleted further down if a file exists
                    // there.
                    Out_File = AddTestingEmailIDOnly(mail, objParams.Ed_DealType, objParams.ED_DealNo.ToString(), objParams.ED_EmailAlertName, objParams);
                    // Status becomes 'Y' only once Send returns without throwing.
                    SmtpServer.Send(mail);
                    objParams.ED_EmailStatus = Convert.ToChar("Y");
                    Logit.LogInformationMessage("Email send successfully for deal No " + Deal_No);
                }
                else
                {
                    Logit.LogErrorMessage("All TO,CC,BCC email id blank, email will not sent.");
                }

                // These loops run after AddTestingEmailIDOnly, so the logged addresses are the
                // ones actually on the sent message.
                for (int add = 0; add < mail.To.Count; add++)
                {
                    Logit.LogInformationMessage("single+group mail_to : " + mail.To[add].ToString());
                }
                for (int add = 0; add < mail.CC.Count; add++)
                {
                    Logit.LogInformationMessage("single+group mail_cc : " + mail.CC[add].ToString());
                }
                for (int add = 0; add < mail.Bcc.Count; add++)
                {
                    Logit.LogInformationMessage("single+group mail_bcc : " + mail.Bcc[add].ToString());
                }


                // Emptying the three lists lets the next group be added to the same message
                // without the earlier recipients being sent to again.
                mail.To.Clear();
                mail.CC.Clear();
                mail.Bcc.Clear();
                // For GROUP the attachments stay on the message, with their files still open. For
                // any other type they are disposed first, which releases the file handles before
                // the deletions below.
                if (AttachmentType.ToUpper() != "GROUP")
                {
                    if (mail != null)
                    {
                        foreach (Attachment att in mail.Attachments)
                        {
                            if (att != null)
                            {
                                att.Dispose();
                            }
                        }
                        mail.Attachments.Clear();

                    }
                }
                // The deletes are inside the try after Send. If Send throws, control jumps to a
                // catch and neither file is removed here.
                if (System.IO.File.Exists(Out_File))
                {
                    System.IO.File.Delete(Out_File);
                }
                if (System.IO.File.Exists(AttachFilePath_termsheet))
                {
                    System.IO.File.Delete(AttachFilePath_termsheet);
                }

            }
            catch (SmtpFailedRecipientsException smtpFailEx)
            {
                // This catch must come before the SmtpException catch because
                // SmtpFailedRecipientsException derives from SmtpException. Otherwise the broader
                // catch would take it.
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + smtpFailEx.ToString());
                Logit.LogErrorMessage("Error status code " + smtpFailEx.StatusCode.ToString());
                objParams.ED_EmailStatus = Convert.ToChar("N");
                objParams.ED_FailureReasons = "inside SmtpFailedRecipientsException exception, check log file";
                // Each inner exception names one rejected address with its own status code, so
                // every failed recipient gets its own log line.
                for (int j = 0; j < smtpFailEx.InnerExceptions.Length; j++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + smtpFailEx.InnerExceptions[j].FailedRecipient + " , Status Code : " + smtpFailEx.InnerExceptions[j].StatusCode.ToString() + " , Reason : " + smtpFailEx.InnerExceptions[j].GetBaseException().Message);
                }
            }
            catch (SmtpException smtpEx)
            {
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + smtpEx.ToString());
                Logit.LogErrorMessage("Error status code " + smtpEx.StatusCode.ToString());
                // Status 'N' and a fixed reason point to the log file. The SMTP detail is only
                // logged, not stored on objParams.
                objParams.ED_EmailStatus = Convert.ToChar("N");
                objParams.ED_FailureReasons = "inside SmtpException exception, check log file";
            }
            catch (Exception ex) { Logit.LogErrorMessage("SendSingleEmail : " + ex.ToString()); }

        }
        /// <summary>
        /// Sends the message as already built and returns true only after the send and the clean-up
        /// finish. Each catch sets ED_EmailStatus to 'N' where it applies and returns false.
        /// </summary>
        private bool SendSingleEmail(SmtpClient SmtpServer, MailMessage mail, StringBuilder FailureReasons, string AttachFilePath_termsheet, MonitorTableParameter objParams, string Deal_No)
        {
            string Out_File = "";
            try
            {
                // Called before Send, as in SendGroupEmail. The returned path is deleted after a
                // successful send.
                Out_File = AddTestingEmailIDOnly(mail, objParams.Ed_DealType, objParams.ED_DealNo.ToString(), objParams.ED_EmailAlertName, objParams);
                SmtpServer.Send(mail);
                objParams.ED_EmailStatus = Convert.ToChar("Y");
                // On success the "reason" field holds a success text with the deal number, so
                // callers read the outcome from ED_EmailStatus.
                objParams.ED_FailureReasons = "Email send successfully for deal No " + Deal_No;
                Logit.LogInformationMessage("Email send successfully for deal No " + Deal_No);

                // Recipients are recorded only after a successful send and, unlike
                // AddEmailIDFromArrayList, without Trim. The text is taken from each MailAddress
                // as it prints.
                for (int add = 0; add < mail.To.Count; add++)
                {
                    Logit.LogInformationMessage("all single mail_to : " + mail.To[add].ToString());
                    objParams.ED_EmailIDTO = objParams.ED_EmailIDTO + mail.To[add].ToString() + ",";
                }
                for (int add = 0; add < mail.CC.Count; add++)
                {
                    Logit.LogInformationMessage("all single mail_cc : " + mail.CC[add].ToString());
                    objParams.ED_EmailIDCC = objParams.ED_EmailIDCC + mail.CC[add].ToString() + ",";
                }
                for (int add = 0; add < mail.Bcc.Count; add++)
                {
                    Logit.LogInformationMessage("all single mail_bcc : " + mail.Bcc[add].ToString());
                    objParams.ED_EmailIDBCC = objParams.ED_EmailIDBCC + mail.Bcc[add].ToString() + ",";
                }

                // Only the To list is emptied here. CC and Bcc addresses remain on the message
                // after this call.
                mail.To.Clear();

                // Attachments are disposed before the files are deleted below, so the streams they
                // hold no longer keep those files open.
                if (mail != null)
                {
                    foreach (Attachment att in mail.Attachments)
                    {
                        if (att != null)
                        {
                            att.Dispose();
                        }
                    }
                    mail.Attachments.Clear();

                }

                // Both paths are checked with File.Exists first, so an empty or missing path is
                // simply passed over.
                if (System.IO.File.Exists(AttachFilePath_termsheet))
                {
                    System.IO.File.Delete(AttachFilePath_termsheet);
                }
                if (System.IO.File.Exists(Out_File))
                {
                    System.IO.File.Delete(Out_File);
                }

                // Reached only if the send and every clean-up step completed without an exception.
                return true;
            }
            catch (SmtpFailedRecipientsException smtpFailEx)
            {
                Logit.LogErrorMessage("Email recipient email id is invalid for following email address.");
                Logit.LogErrorMessage("Error SmtpFailedRecipientsException " + smtpFailEx.ToString());
                Logit.LogErrorMessage("Error status code " + smtpFailEx.StatusCode.ToString());
                // The reason text includes the deal number, unlike the group variant.
                objParams.ED_EmailStatus = Convert.ToChar("N");
                objParams.ED_FailureReasons = "Inside SmtpFailedRecipientsException exception, check log file " + Deal_No;
                for (int j = 0; j < smtpFailEx.InnerExceptions.Length; j++)
                {
                    Logit.LogErrorMessage("Failed Recipient " + smtpFailEx.InnerExceptions[j].FailedRecipient + " , Status Code : " + smtpFailEx.InnerExceptions[j].StatusCode.ToString() + " , Reason : " + smtpFailEx.InnerExceptions[j].GetBaseException().Message);
                }
                // Clean-up of attachments and files does not run on this path. The message keeps
                // its recipients and attachments.
                return false;
            }
            catch (SmtpException smtpEx)
            {
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("Before UpdateEmailStatusFlag call,limit exceeded catch");
                Logit.LogErrorMessage("Error SmtpException " + smtpEx.ToString());
                Logit.LogErrorMessage("Error status code " + smtpEx.StatusCode.ToString());
                // Reached for SMTP failures other than rejected recipients. The status code is
                // logged and the stored reason points to the log.
                objParams.ED_EmailStatus = Convert.ToChar("N");
                objParams.ED_FailureReasons = "Inside SmtpException exception, check log file " + Deal_No;

                return false;
            }
            catch (Exception ex) { Logit.LogErrorMessage("SendSingleEmail : " + ex.ToString()); return false; }
        }
        /// <summary>
        /// Attachmnet file is generation after long span of time due sn type mapping(current date - - date range).its an minutes task and single first transaction need to loop.
        /// but mail need to send once data are send.
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="dtAttachmentEventFromEmailEvents"></param>
        /// <param name="dtAttachment_termsheet"></param>
        /// <param name="LoginId"></param>
        /// <param name="Email_Show_Limited_Log"></param>
        /// <param name="dtNewMappingTOCC"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="EmailAlertName"></param>
        /// <param name="AttachFilePath_termsheet"></param>
        /// <param name="attachment"></param>
        /// <param name="AttachmentFullPath"></param>
        private void AddAttachmentinMail(MailMessage mail, DataTable dtAttachmentEventFromEmailEvents, DataTable dtAttachment_termsheet, string LoginId, string Email_Show_Limited_Log, DataTable dtNewMappingTOCC, string _Deal_No, string Entity_ID, string EmailAlertName, string AttachFilePath_termsheet, Attachment attachment, string AttachmentFullPath, MonitorTableParameter objPAram)
        {
            // Attaches files in one of two ways. Explicit paths in AttachmentFullPath are used
            // first. Only when that string is empty are documents looked up per attachment event
            // for the deal. Tracks the generated paths so it can tell when the first one is found.
            ArrayList ArrAttachFilePath = null;
            try
            {
                ArrAttachFilePath = new ArrayList();
                // These assignments replace the parameter references inside this method only. The
                // caller's DataTables are neither read nor changed.
                dtAttachmentEventFromEmailEvents = new DataTable("dtAttachmentEventFromEmailEvents");
                dtAttachment_termsheet = new DataTable("dtAttachment_termsheet");
                // A null AttachmentFullPath is not equal to "", so it takes this branch and Split
                // throws. The catch then logs the error and nothing is attached.
                if (AttachmentFullPath != "")
                {
                    // Paths are separated by '|'. Empty pieces, such as the one after a trailing
                    // '|', fail File.Exists and are only logged.
                    string[] str = AttachmentFullPath.Split('|');
                    for (int s = 0; s < str.Length; s++)
                    {
                        if (System.IO.File.Exists(str[s].ToString()))
                        {

                            attachment = new System.Net.Mail.Attachment((str[s].ToString()));
                            mail.Attachments.Add(attachment);
                            // Each attached path is appended with a trailing '|'. For example,
                            // "a.pdf|b.pdf" with both files present adds "a.pdf|b.pdf|" to
                            // ED_EmailFileAttachment.
                            objPAram.ED_EmailFileAttachment = objPAram.ED_EmailFileAttachment + str[s].ToString() + "|";
                        }
                        else
                        {
                            // A missing path is skipped. Later paths in the list can still be
                            // added after it.
                            Logit.LogErrorMessage("Termsheet attachment path not found: " + str[s].ToString());

                        }

                    }
                    str = null;
                }
                else
                {
                    // objDB is set here because GetAttachmentFileByte_termsheet below is called on
                    // it.
                    objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    // Only the first mapping row is read. An empty dtNewMappingTOCC throws at
                    // Rows[0], which is logged by the catch, and no attachment is added. The event
                    // codes come back as rows with a Data_Value column.
                    dtAttachmentEventFromEmailEvents = convertStringToDataTable(dtNewMappingTOCC.Rows[0]["Attach_Event_Code"].ToString().Trim(), "Data_Value");

                    if (dtAttachmentEventFromEmailEvents.Rows.Count > 0)
                    {
                        Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                        // Each event code is looked up separately for the deal and alert name, and
                        // each lookup can yield at most one file.
                        for (int at = 0; at < dtAttachmentEventFromEmailEvents.Rows.Count; at++)
                        {
                            //for getting attach_Event_Code data from docgen "GeneratedFileBytes"
                            dtAttachment_termsheet = objDB.GetAttachmentFileByte_termsheet(_Deal_No, dtAttachmentEventFromEmailEvents.Rows[at]["Data_Value"].ToString(), EmailAlertName);
                            // Only the first row of each lookup is used. Any further rows returned
                            // for the same event code are ignored.
                            if (dtAttachment_termsheet.Rows.Count > 0)
                            {
                                // The stored bytes, extension and output path of that row are
                                // passed to GetAttachmentFilePath. The path it returns is attached
                                // only if a file exists there.
                                AttachFilePath_termsheet = GetAttachmentFilePath((byte[])dtAttachment_termsheet.Rows[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment_termsheet.Rows[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment_termsheet.Rows[0]["Document_Output_Path"].ToString());
                                if (System.IO.File.Exists(AttachFilePath_termsheet))
                                {
                                    // On the first generated file found, anything already attached
                                    // to the message is disposed and removed. Later generated
                                    // files are added alongside it. The generated documents
                                    // therefore replace earlier attachments instead of adding to
                                    // them.
                                    if (mail != null && ArrAttachFilePath.Count == 0)
                                    {
                                        foreach (Attachment att in mail.Attachments)
                                        {
                                            if (att != null)
                                            {
                                                att.Dispose();
                                            }
                                        }
                                        mail.Attachments.Clear();

                                    }
                                    // The list decides only whether a file is the first one found.
                                    // The attachment itself is added below whether or not the path
                                    // was already listed.
                                    if (!ArrAttachFilePath.Contains(AttachFilePath_termsheet))
                                    {
                                        ArrAttachFilePath.Add(AttachFilePath_termsheet);
                                    }
                                    Logit.LogInformationMessage("Attachment file : " + AttachFilePath_termsheet);
                                    // Constructing an Attachment from a path opens the file. It
                                    // stays open until the attachment is disposed by the send
                                    // methods or by DisposeAttachmentObject.
                                    attachment = new System.Net.Mail.Attachment(AttachFilePath_termsheet);
                                    mail.Attachments.Add(attachment);
                                    Logit.LogInformationMessage("Attachment file added in mail object " + at.ToString() + " = " + AttachFilePath_termsheet);


                                }
                            }
                            else
                            {
                                Logit.LogErrorMessage("attachment file byte array not found in tracking table.");
                            }
                        }
                    }
                    else
                    {
                        Logit.LogErrorMessage("Attachment event not found in email Docgen mapping event SP");
                    }

                }
            }
            catch (Exception ex) { Logit.LogErrorMessage("AddAttachmentinMail: " + ex.ToString()); }
        }
        /// <summary>
        /// Attachmnet file is generation after long span of time due sn type mapping(current date - - date range).its an minutes task and single first transaction need to loop.
        /// but mail need to send once data are send.
        /// In Typewise mapping,teplate based attachmnet file is generated with secondarytransactionnumber.
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="dtAttachmentEventFromEmailEvents"></param>
        /// <param name="dtAttachment_termsheet"></param>
        /// <param name="LoginId"></param>
        /// <param name="Email_Show_Limited_Log"></param>
        /// <param name="dtNewMappingTOCC"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="EmailAlertName"></param>
        /// <param name="AttachFilePath_termsheet"></param>
        /// <param name="attachment"></param>
        /// <param name="AttachmentFullPath"></param>
        private void AddAttachmentinMail_NewMapping(MailMessage mail, DataTable dtAttachmentEventFromEmailEvents, DataTable dtAttachment_termsheet, string LoginId, string Email_Show_Limited_Log, DataTable dtNewMappingTOCC, string _Deal_No, string Entity_ID, string EmailAlertName, string AttachFilePath_termsheet, Attachment attachment, string AttachmentFullPath, MonitorTableParameter objPAram, string input1)
        {
            // Like AddAttachmentinMail, explicit paths in AttachmentFullPath win. Otherwise
            // documents are chosen from the caller's dtAttachment_termsheet, which is used as
            // passed and not re-queried. Rows matching input1 as SecondaryTransactionNumber are
            // preferred, and the other rows are used by event position only when none match.
            ArrayList ArrAttachFilePath = null;
            try
            {
                Logit.LogInformationMessage("START AddAttachmentinMail_NewMapping");
                ArrAttachFilePath = new ArrayList();
                // For a null AttachmentFullPath the comparison is true and Split throws. The catch
                // logs it and the finally still logs the end.
                if (AttachmentFullPath != "")
                {
                    Logit.LogInformationMessage("AttachmentFullPath " + AttachmentFullPath);
                    string[] str = AttachmentFullPath.Split('|');
                    for (int s = 0; s < str.Length; s++)
                    {
                        if (System.IO.File.Exists(str[s].ToString()))
                        {
                            Logit.LogInformationMessage("attachment file exists 1");
                            attachment = new System.Net.Mail.Attachment((str[s].ToString()));
                            mail.Attachments.Add(attachment);
                            objPAram.ED_EmailTemplatePath = objPAram.ED_EmailFileAttachment + str[s].ToString() + "|";
                        }
                        else
                        {
                            Logit.LogErrorMessage("Termsheet attachment path not found: " + str[s].ToString());

                        }

                    }
                    str = null;
                }
                else
                {
                    // input1.ToString() throws on null before the Select below runs. The error is
                    // caught and logged, and nothing is attached.
                    Logit.LogInformationMessage("AttachmentFullPath is blank " + input1.ToString());
                    // Single quotes are doubled so the value stays a literal inside
                    // DataTable.Select's expression syntax. For example, input1 "AB'1" gives
                    // SecondaryTransactionNumber='AB''1'.
                    DataRow[] dr1 = dtAttachment_termsheet.Select("SecondaryTransactionNumber='" + input1.Replace("'", "''") + "'");
                    if (dr1.Length > 0)
                    {
                        Logit.LogInformationMessage("SecondaryTransactionNumber=input1 has some values");
                        // The event table only controls how many passes run. Its rows are not read
                        // inside this branch.
                        if (dtAttachmentEventFromEmailEvents.Rows.Count > 0)
                        {
                            Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                            for (int at = 0; at < dtAttachmentEventFromEmailEvents.Rows.Count; at++)
                            {
                                if (dtAttachment_termsheet.Rows.Count > 0)
                                {
                                    if (dr1.Length > 0)
                                    {
                                        // Every pass uses the first matching row, dr1[0], so each
                                        // pass asks GetAttachmentFilePath for the same document.
                                        AttachFilePath_termsheet = GetAttachmentFilePath((byte[])dr1[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dr1[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dr1[0]["Document_Output_Path"].ToString());
                                        if (System.IO.File.Exists(AttachFilePath_termsheet))
                                        {
                                            // There is no first-file check here. Each pass
                                            // disposes and removes everything attached so far, so
                                            // only the file from the last pass that found one
                                            // stays on the message.
                                            if (mail != null)
                                            {
                                                foreach (Attachment att in mail.Attachments)
                                                {
                                                    if (att != null)
                                                    {
                                                        att.Dispose();
                                                    }
                                                }
                                                mail.Attachments.Clear();

                                            }
                                            if (!ArrAttachFilePath.Contains(AttachFilePath_termsheet))
                                            {
                                                ArrAttachFilePath.Add(AttachFilePath_termsheet);
                                            }
                                            // The template path field holds just the latest
                                            // attached path, not a list.
                                            objPAram.ED_EmailTemplatePath = AttachFilePath_termsheet;
                                            Logit.LogInformationMessage("Attachment file : " + AttachFilePath_termsheet);
                                            attachment = new System.Net.Mail.Attachment(AttachFilePath_termsheet);
                                            mail.Attachments.Add(attachment);
                                            Logit.LogInformationMessage("Attachment file added in mail object " + at.ToString() + " = " + AttachFilePath_termsheet);
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogErrorMessage("Attachment file array not found by SecondaryTransactionNumber and input1");
                                    }
                                }
                                else
                                {
                                    Logit.LogErrorMessage("attachment file byte array not found in tracking table.");
                                }
                            }
                        }
                        else
                        {
                            Logit.LogErrorMessage("Attachment event not found in email Docgen mapping event SP");
                        }
                    }
                    else
                    {
                        // No row matches input1, so the rows of dtAttachment_termsheet are paired
                        // with events by index.
                        Logit.LogInformationMessage("SecondaryTransactionNumber=input1=0 values");
                        if (dtAttachmentEventFromEmailEvents.Rows.Count > 0)
                        {
                            Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                            for (int at = 0; at < dtAttachmentEventFromEmailEvents.Rows.Count; at++)
                            {
                                // The table is indexed by the event position at. With 3 events and
                                // 2 rows, the pass for at = 2 throws at Rows[2]. The catch logs
                                // it, and the two files already attached stay on the message.
                                if (dtAttachment_termsheet.Rows.Count > 0)
                                {
                                    Logit.LogInformationMessage("1dtAttachment_termsheet.Rows.Count > 0");
                                    AttachFilePath_termsheet = GetAttachmentFilePath((byte[])dtAttachment_termsheet.Rows[at]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment_termsheet.Rows[at]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment_termsheet.Rows[at]["Document_Output_Path"].ToString());
                                    if (System.IO.File.Exists(AttachFilePath_termsheet))
                                    {
                                        Logit.LogInformationMessage("attachment file exists 2");
                                        // Same rule as in AddAttachmentinMail. Earlier attachments
                                        // are dropped only when the first generated file is found,
                                        // and later ones accumulate.
                                        if (mail != null && ArrAttachFilePath.Count == 0)
                                        {
                                            foreach (Attachment att in mail.Attachments)
                                            {
                                                if (att != null)
                                                {
                                                    att.Dispose();
                                                }
                                            }
                                            mail.Attachments.Clear();

                                        }
                                        if (!ArrAttachFilePath.Contains(AttachFilePath_termsheet))
                                        {
                                            ArrAttachFilePath.Add(AttachFilePath_termsheet);
                                        }
                                        // Overwritten on each pass, so the field ends up with the
                                        // path of the last file attached.
                                        objPAram.ED_EmailTemplatePath = AttachFilePath_termsheet;
                                        Logit.LogInformationMessage("Attachment file : " + AttachFilePath_termsheet);
                                        attachment = new System.Net.Mail.Attachment(AttachFilePath_termsheet);
                                        mail.Attachments.Add(attachment);
                                        Logit.LogInformationMessage("Attachment file added in mail object " + at.ToString() + " = " + AttachFilePath_termsheet);
                                    }
                                }
                                else
                                {
                                    Logit.LogErrorMessage("attachment file byte array not found in tracking table.");
                                }
                            }
                        }
                        else
                        {
                            Logit.LogErrorMessage("Attachment event not found in email Docgen mapping event SP");
                        }
                    }

                }
            }
            catch (Exception ex) { Logit.LogErrorMessage("AddAttachmentinMail: " + ex.ToString()); }

            finally{
                Logit.LogInformationMessage("END  AddAttachmentinMail_NewMapping");
            }
        }
        /// <summary>
        /// mail body generate using docgen service SP,only for dealmonitor and dealmonitor with emailsetting in mapping.
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="dtEnityDetails"></param>
        /// <param name="stEmailBody"></param>
        /// <param name="objPAram"></param>
        /// <param name="MailBody"></param>
        /// <param name="EmailAlertName"></param>
        /// <param name="AppUserId"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="bytesToEncodeBodyNoTemplate"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="UseStandardReferanceNo"></param>
        /// <param name="ENS_Email_Body"></param>
        /// <returns></returns>
        private bool AddBodyInMailObject(MailMessage mail, DataTable dtEnityDetails, StringBuilder stEmailBody, MonitorTableParameter objPAram, StringBuilder MailBody, string EmailAlertName, string AppUserId, long Entity_ID, byte[] bytesToEncodeBodyNoTemplate, string _Deal_No, bool UseStandardReferanceNo, string ENS_Email_Body, string EmailSettingName, DealType _Dealtype,string ENS_ID)
        {
            // Picks the body source: the extended-setting body text, a stored procedure body, or
            // the docgen body. Returns true when a non-empty body is set on the message and false
            // otherwise, or on any exception. The body is recorded in ED_EmailBody with "\n"
            // replaced by "<br/>", while mail.Body keeps the raw text.
            try
            {
                Logit.LogInformationMessage("START AddBodyInMailObject");
                // Fresh builders replace the parameters, so the caller's StringBuilders are not
                // filled by this overload.
                stEmailBody = new StringBuilder();
                MailBody = new StringBuilder();
                // When UseStandardReferanceNo is false, the body comes from ENS_Email_Body or from
                // a stored procedure, and docgen is not called.
                if (UseStandardReferanceNo == false)//Use standard email body,user and extend email setting mapping
                {
                    Logit.LogDebugMessage("UseStandardReferanceNo=false");
                    // A non-empty ENS_Email_Body is used as is.
                    if (ENS_Email_Body != "")// if mail mapping by extend enail setting name and included body as well
                    {
                        Logit.LogDebugMessage("ENS_Email_Body: " + ENS_Email_Body);
                        MailBody.Append(ENS_Email_Body);
                        stEmailBody.Append(ENS_Email_Body);
                        if (MailBody.ToString() == "")
                        {
                            mail.Body = "Email body is not define.";
                            objPAram.ED_EmailBody = "Email body is not define.";
                            return false;
                        }
                        Logit.LogInformationMessage("mail body by user1");
                        mail.IsBodyHtml = true;
                        // Only the monitor copy gets the "\n" to "<br/>" change. The message body
                        // keeps its original line breaks even though it is sent as HTML.
                        objPAram.ED_EmailBody = MailBody.ToString().Replace("\n", "<br/>");
                        mail.Body = MailBody.ToString();
                        return true;
                    }
                    else
                    {
                        Logit.LogInformationMessage("L1 mail body by sp");
                        // objDB is a field that is not set in this method, so it must already
                        // exist. If it is null, the call throws and the catch returns false.
                        MailBody.Append(objDB.GetEmailEmailFreeTextBodyBySP(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, objPAram.Entity_ID,ENS_ID));
                        stEmailBody.Append(MailBody.ToString());
                        if (MailBody.ToString() == "")
                        {
                            mail.Body = "Email body is not define.";
                            objPAram.ED_EmailBody = "Email body is not define.";
                            return false;
                        }
                        Logit.LogInformationMessage("mail body by sp not found1");
                        mail.IsBodyHtml = true;
                        objPAram.ED_EmailBody = MailBody.ToString().Replace("\n", "<br/>");
                        mail.Body = MailBody.ToString();
                        return true;
                    }

                }
                else
                {
                    Logit.LogInformationMessage("mail body by docgen1");
                    // Logging of the input details is limited to when limited logging is off.
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("Before GetEmailBody call");
                        Logit.LogInformationMessage("Entity Id : " + Convert.ToInt32(Entity_ID).ToString());
                        Logit.LogInformationMessage("Entity_code : " + dtEnityDetails.Rows[0]["Entity_code"].ToString());
                        Logit.LogInformationMessage("Entity_Name : " + dtEnityDetails.Rows[0]["Entity_Name"].ToString());
                        Logit.LogInformationMessage("email alert name : " + EmailAlertName);
                        Logit.LogInformationMessage("AppUserId : " + AppUserId);
                    }
                    // Reads Entity_code and Entity_Name from the first row of dtEnityDetails, so
                    // an empty table throws and the method returns false.
                    stEmailBody.Append(GetEmailBody(Convert.ToInt32(Entity_ID), dtEnityDetails.Rows[0]["Entity_code"].ToString(), dtEnityDetails.Rows[0]["Entity_Name"].ToString(), 1, AppUserId,
                        EmailAlertName, _Deal_No, Entity_ID, objPAram.Ed_DealType.ToString(), Email_Show_Limited_Log, "", ""));
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("After GetEmailBody call");
                    }

                    // An empty docgen body is recorded as a failed send through
                    // InsertIntoMonitor_ForDocgen instead of sending with a placeholder body.
                    if (stEmailBody.Length == 0)
                    {
                        Logit.LogInformationMessage("SendEmailUsingNewMapping : Email body is not generated by docgen service, email not send.");
                        bytesToEncodeBodyNoTemplate = System.Text.Encoding.UTF8.GetBytes("Email body not created.");
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        objPAram.Ed_data_type = "";
                        objPAram.ED_EmailFileAttachment = "";
                        objPAram.ED_FailureReasons = "Email body is not generated by docgen service";
                        // Formats the current time and parses it back with the current culture,
                        // which drops the fractional seconds. For example, 14:05:09.480 becomes
                        // "02:05:09 PM" in the text and 14:05:09 after parsing.
                        objPAram.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        // ED_EmailStatus was set to 'N' just above, so true is returned only if
                        // InsertIntoMonitor_ForDocgen changes it. A failed insert returns false.
                        if (InsertIntoMonitor_ForDocgen(objPAram))
                        {
                            if (objPAram.ED_EmailStatus == Convert.ToChar("N"))
                            {
                                return false;

                            }
                            else { return true; }

                        }
                        else
                        {
                            return false;
                        }
                    }
                    Logit.LogDebugMessage("Mail body found or created by docgen");
                    // At this point stEmailBody is non-empty, so the empty check below cannot
                    // trigger on this path.
                    MailBody.Append(stEmailBody.ToString());
                    if (MailBody.ToString() == "")
                    {
                        mail.Body = "Email body is not define.";
                        objPAram.ED_EmailBody = "Email body is not define.";
                        return false;
                    }
                    Logit.LogInformationMessage("mail body added in in mail object 1");
                    mail.IsBodyHtml = true;
                    objPAram.ED_EmailBody = MailBody.ToString().Replace("\n", "<br/>");
                    // Runs before mail.Body is assigned. MailBody is passed by reference, so any
                    // change this call makes to it is carried into the body set on the next line.
                    mail = AddLogoinBody(EmailAlertName,mail, MailBody, _Dealtype.ToString(), _Deal_No, EmailAlertName,"");
                    // The monitor copy in ED_EmailBody was taken before AddLogoinBody ran, so it
                    // does not include any change that call makes to MailBody.
                    mail.Body = MailBody.ToString();
                    return true;
                }
            }
            catch (Exception ex) { Logit.LogErrorMessage("AddBodyInMailObject : " + ex.ToString()); return false; }
            finally {
                Logit.LogInformationMessage("END AddBodyInMailObject");
            }
        }
        /// <summary>
        /// Always builds the body through docgen, with the same empty-body handling as the other
        /// overload, but it runs no logo step. It appends to the caller's builders instead of
        /// replacing them, so both must be non-null, and any text already in them stays at the
        /// front.
        /// </summary>
        private bool AddBodyInMailObject(MailMessage mail, DataTable dtEnityDetails, StringBuilder stEmailBody, MonitorTableParameter objPAram, StringBuilder MailBody, string EmailAlertName, string AppUserId, long Entity_ID, byte[] bytesToEncodeBodyNoTemplate, string _Deal_No, bool EmailBodyBySP)
        {
            try
            {
                Logit.LogInformationMessage("mail body by docgen2");
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("Before GetEmailBody call");
                    Logit.LogInformationMessage("Entity Id : " + Convert.ToInt32(Entity_ID).ToString());
                    Logit.LogInformationMessage("Entity_code : " + dtEnityDetails.Rows[0]["Entity_code"].ToString());
                    Logit.LogInformationMessage("Entity_Name : " + dtEnityDetails.Rows[0]["Entity_Name"].ToString());
                    Logit.LogInformationMessage("email alert name : " + EmailAlertName);
                    Logit.LogInformationMessage("AppUserId : " + AppUserId);
                }
                // An empty dtEnityDetails throws at Rows[0], and the catch returns false.
                stEmailBody.Append(GetEmailBody(Convert.ToInt32(Entity_ID), dtEnityDetails.Rows[0]["Entity_code"].ToString(), dtEnityDetails.Rows[0]["Entity_Name"].ToString(), 1, AppUserId,
                    EmailAlertName, _Deal_No, Entity_ID, objPAram.Ed_DealType.ToString(), Email_Show_Limited_Log, "", ""));
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("After GetEmailBody call");
                }

                // This tests the caller's builder after appending, so text it held before the call
                // counts as a body even if docgen returned nothing.
                if (stEmailBody.Length == 0)
                {
                    Logit.LogInformationMessage("SendEmailUsingNewMapping : Email body is not generated by docgen service, email not send.");
                    bytesToEncodeBodyNoTemplate = System.Text.Encoding.UTF8.GetBytes("Email body not created.");
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.Ed_data_type = "";
                    objPAram.ED_EmailFileAttachment = "";
                    objPAram.ED_FailureReasons = "Email body is not generated by docgen service";
                    objPAram.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    if (InsertIntoMonitor_ForDocgen(objPAram))
                    {
                        if (objPAram.ED_EmailStatus == Convert.ToChar("N"))
                        {
                            return false;

                        }
                        else { return true; }

                    }
                    else
                    {
                        return false;
                    }
                }
                Logit.LogDebugMessage("Mail body found or created by docgen");
                // Copies the docgen text onto whatever MailBody already held, so a reused builder
                // ends up with both.
                MailBody.Append(stEmailBody.ToString());
                if (MailBody.ToString() == "")
                {
                    mail.Body = "Email body is not define.";
                    objPAram.ED_EmailBody = "Email body is not define.";
                    return false;
                }
                Logit.LogInformationMessage("mail body added in mail boject 2");
                mail.IsBodyHtml = true;
                objPAram.ED_EmailBody = MailBody.ToString().Replace("\n", "<br/>");
                // The body is set without AddLogoinBody, unlike the standard reference path of the
                // other overload.
                mail.Body = MailBody.ToString();
                return true;

            }
            catch (Exception ex) { Logit.LogErrorMessage("AddBodyInMailObject : " + ex.ToString()); return false; }
        }

        /// <summary>
        /// Sender email id -from adress, with sender name when given
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="SenderEmail"></param>
        /// <param name="SenderName"></param>
        /// <param name="objPAram"></param>
        private void AddSenderEmail(MailMessage mail, string SenderEmail, string SenderName, MonitorTableParameter objPAram)
        {
            // Sets the From address. A display name is used when both email and name are
            // non-empty, and the address alone is used otherwise. ED_SenderEmail is recorded only
            // after From is set.
            try
            {
                // null is not equal to "", so a null name with a non-empty email takes this
                // branch.
                if (SenderEmail != "" && SenderName != "")
                {
                    // The name is trimmed here, but the email is not. Only the other branch trims
                    // the address before parsing.
                    mail.From = new System.Net.Mail.MailAddress(SenderEmail, SenderName.Trim());
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage(" mail.From object: " + SenderEmail + " Sender Name " + SenderName);
                    }
                }
                else
                {
                    // An empty or malformed address makes MailAddress throw. The catch logs it,
                    // and From and ED_SenderEmail are left unchanged.
                    mail.From = new System.Net.Mail.MailAddress(SenderEmail.Trim());
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage(" mail.From object: " + SenderEmail.Trim());
                    }
                }
                // Stored trimmed whichever branch was taken, so it can differ from the untrimmed
                // text used in the display-name branch.
                objPAram.ED_SenderEmail = SenderEmail.Trim();

            }
            catch (Exception ex) { Logit.LogErrorMessage("AddSenderEmail : " + ex.ToString()); }
        }
        #endregion

    }
}
