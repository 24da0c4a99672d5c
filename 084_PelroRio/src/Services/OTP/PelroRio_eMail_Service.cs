/*
 * Sends an email over SMTP using the server, account, password, port and SSL settings read per
 * entity from PELRORIO_ENTITY_CONFIG. SendeMail first calls Check_eMailSetup, which fills an
 * EmailSettings object and clears its status flag when a required value is empty; only a passing
 * setup leads to building the MailMessage. Recipients, CC, BCC and attachment paths are
 * semicolon-separated lists. An SmtpException during sending becomes a false result with a
 * message, while any other exception sets ErrMsg and is rethrown wrapped in a new Exception.
 */
using System;
using System.Net.Mail;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace PelroRio.Services.OTP
{
    public class PelroRio_eMail_Service
    {

        /// <summary>
        /// Returns false without changing ErrMsg when the setup check fails; the reason is then
        /// held only in the local settings object, which is not passed back.
        /// </summary>
        public bool SendeMail(ref string ErrMsg, long EntityId, string ToUser, string MailSubject,
                string MailMessage, bool IsBodyHtml, string DisplayName = "", string CCUser = "", string BCCUser = "",
                bool AsAttachment = false, string FilePath = "")
        {
            bool functionReturnValue = false;
            try
            {
                functionReturnValue = false;
                EmailSettings objEmail = new EmailSettings();
                // Check Email-Setup
                if (!this.Check_eMailSetup(EntityId, ref objEmail).EmailSettingStatus)
                {
                    functionReturnValue = false;
                    return functionReturnValue;
                }

                string sSMTP_user = null;
                sSMTP_user = objEmail.SMTP_Mail_User;
                string sSMTP_pass = null;
                sSMTP_pass = objEmail.SMTP_Mail_Password;
                MailMessage mail = new MailMessage();
                mail.Subject = MailSubject;
                mail.SubjectEncoding = System.Text.Encoding.UTF8;
                // With AsAttachment the body is always plain text and IsBodyHtml is ignored.
                if (AsAttachment == true)
                {
                    mail.Body = MailMessage;
                    mail.IsBodyHtml = false;
                    // For Attachment
                    if (!string.IsNullOrEmpty(FilePath))
                    {
                        string[] strAttachmentCol = null;
                        // Example: "a.pdf;;b.pdf" splits into three entries; the empty middle one
                        // is skipped, so two files are attached.
                        strAttachmentCol = FilePath.Split(Convert.ToChar(";"));
                        int I = 0;
                        for (I = 0; I <= strAttachmentCol.Length - 1; I++)
                        {
                            if (!string.IsNullOrEmpty(strAttachmentCol[I].ToString()))
                            {
                                mail.Attachments.Add(new System.Net.Mail.Attachment(strAttachmentCol[I]));
                            }
                        }
                    }
                }
                else
                {
                    mail.IsBodyHtml = IsBodyHtml;
                    if (IsBodyHtml == true)
                    {
                        // HTML bodies arrive entity-encoded and are decoded before sending, so
                        // "&lt;b&gt;" becomes "<b>".
                        mail.Body = System.Web.HttpUtility.HtmlDecode(MailMessage);
                    }
                    else
                    {
                        mail.Body = MailMessage;
                    }
                }

                // The sender address is the SMTP login user, so the account that authenticates is
                // also the From address; DisplayName defaults to empty.
                mail.From = new MailAddress(objEmail.SMTP_Mail_User, DisplayName);




                // To - Assign email address 
                if (!string.IsNullOrEmpty(ToUser))
                {
                    string[] strToUserCol = null;
                    strToUserCol = ToUser.Split(Convert.ToChar(";"));
                    int I = 0;
                    for (I = 0; I <= strToUserCol.Length - 1; I++)
                    {
                        if (!string.IsNullOrEmpty(strToUserCol[I].ToString()))
                        {
                            mail.To.Add(new MailAddress(strToUserCol[I].Trim()));
                        }
                    }
                }
                // CC - Assign  email address
                if (!string.IsNullOrEmpty(CCUser))
                {
                    string[] strCCUserCol = null;
                    strCCUserCol = CCUser.Split(Convert.ToChar(";"));
                    for (int I = 0; I <= strCCUserCol.Length - 1; I++)
                    {
                        if (!string.IsNullOrEmpty(strCCUserCol[I].ToString()))
                        {
                            mail.CC.Add(new MailAddress(strCCUserCol[I].Trim()));
                        }
                    }
                }

                // BCC - Assign  email address
                if (!string.IsNullOrEmpty(BCCUser))
                {
                    string[] strBCCUserCol = null;
                    strBCCUserCol = BCCUser.Split(Convert.ToChar(";"));
                    for (int I = 0; I <= strBCCUserCol.Length - 1; I++)
                    {
                        if (!string.IsNullOrEmpty(strBCCUserCol[I].ToString()))
                        {
                            mail.Bcc.Add(new MailAddress(strBCCUserCol[I].Trim()));
                        }
                    }
                }

                try
                {
                    // The port is converted inside a try that catches only SmtpException, so a
                    // non-numeric SMTP_Mail_Port goes to the outer handler and is rethrown.
                    SmtpClient SmtpMail = new SmtpClient()
                    {
                        UseDefaultCredentials = true,
                        DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network,
                        Credentials = new System.Net.NetworkCredential(sSMTP_user, sSMTP_pass),
                        Host = objEmail.SMTP_Mail_Server,
                        EnableSsl = objEmail.SMTP_Enable_SSL,
                        Port = Convert.ToInt32(objEmail.SMTP_Mail_Port)
                    };
                    SmtpMail.Send(mail);

                    functionReturnValue = true;
                }
                catch (SmtpException ex)
                {
                    ErrMsg = "Exception: Cannot send mail due to :" + ex.Message.ToString();
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                // ErrMsg is passed by reference, so the caller's variable holds this text even
                // though the exception propagates; ex.ToString() keeps the original type, message
                // and stack text inside the new message.
                ErrMsg = "Exception: Cannot send mail. Check email setup.";
                throw new Exception(ex.ToString());
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Fills the given object and returns that same object. Each missing value overwrites
        /// EmailErrorMessage, so with several missing the message names the last one checked; if
        /// both user and port are empty it names the port. SMTP_Enable_SSL is read as a bool and
        /// not checked.
        /// </summary>
        internal EmailSettings Check_eMailSetup(long EntityID, ref EmailSettings objEmail)
        {
            try
            {
                objEmail.EmailSettingStatus = true;
                objEmail.SMTP_Mail_Server = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Server", EntityID);
                objEmail.SMTP_Mail_User = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_User", EntityID);
                objEmail.SMTP_Mail_Password = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Password", EntityID);
                objEmail.SMTP_Mail_Port = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Port", EntityID);
                objEmail.SMTP_Enable_SSL = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SMTP_Enable_SSL", EntityID);


                if (string.IsNullOrEmpty(objEmail.SMTP_Mail_Server))
                {
                    objEmail.EmailErrorMessage = "[SMTP Mail Server] is missing.";
                    objEmail.EmailSettingStatus = false;
                }
                if (string.IsNullOrEmpty(objEmail.SMTP_Mail_User))
                {
                    objEmail.EmailErrorMessage = "[SMTP Mail User]  is missing.";
                    objEmail.EmailSettingStatus = false;
                }
                if (string.IsNullOrEmpty(objEmail.SMTP_Mail_Password))
                {
                    objEmail.EmailErrorMessage = "[SMTP Mail Password]  is missing.";
                    objEmail.EmailSettingStatus = false;
                }
                if (string.IsNullOrEmpty(objEmail.SMTP_Mail_Port))
                {
                    objEmail.EmailErrorMessage = "[SMTP Mail Port] is missing.";
                    objEmail.EmailSettingStatus = false;
                }
                return objEmail;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
