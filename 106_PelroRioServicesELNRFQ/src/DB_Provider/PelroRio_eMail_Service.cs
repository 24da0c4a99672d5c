/*
 * Sends e-mail over SMTP for an entity, in four variants that differ in how they set the body, add
 * attachments and report errors. Each send method first calls Check_eMailSetup, which reads the
 * entity's server, user, password, port and SSL flag from the per-entity configuration, and the
 * send stops with false when that check reports missing values. The method then builds a
 * MailMessage, adds To, CC and BCC recipients from comma- or semicolon-separated lists, attaches
 * files or inline images, and sends through an SmtpClient whose login mode comes from the
 * application setting SMTP_Anonymous_Authentication_YN. SendeMail and SendeMail_imageContent wrap
 * failures in a new Exception and throw it, while SendeMail_imageContentOnly and
 * SendeMail_fileAttachmentOnly catch them and return false. All four report problems through the
 * ErrorDetailsDC argument.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Web;


namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    /// <summary>
    /// Has no fields, so each call reads the configuration again and one instance can serve any
    /// entity.
    /// </summary>
    public class PelroRio_eMail_Service
    {
        /// <summary>
        /// Returns true once SmtpClient.Send completes, and returns false without sending when
        /// Check_eMailSetup reports missing settings, leaving their names in oErr.ErrMsg. Other
        /// failures are rethrown as a plain Exception whose message is the original exception's
        /// ToString, after oErr.ErrMsg is set to a generic text. Examples are a malformed address,
        /// a missing attachment file, a non-numeric port or EntityId, or a missing app setting. Of
        /// the four senders, only this one HTML-decodes the body.
        /// </summary>
        public bool SendeMail(ErrorDetailsDC oErr, string EntityId, string ToUser, string MailSubject, string MailMessage, bool IsBodyHtml, string DisplayName = "", string CCUser = "", string BCCUser = "", bool AsAttachment = false, string FilePath = "")
        {
            bool SendeMail = false;
            System.Net.Mail.MailMessage objMail = null;
            try
            {
                SendeMail = false;
                string oSMTP_Mail_Server = "";
                string oSMTP_Mail_User = "";
                string oSMTP_Mail_Password = "";
                string oSMTP_Mail_Port = "";
                bool oSMTP_Enable_SSL_Bool = false;
                // The ref locals receive the entity's settings. Db_Successful falls through to
                // build the message, and DB_Unsuccessful returns false with the missing setting
                // names already written to oErr.ErrMsg.
                switch (Check_eMailSetup(EntityId, ref oSMTP_Mail_Server, ref oSMTP_Mail_User, ref oSMTP_Mail_Password, ref oSMTP_Mail_Port, ref oSMTP_Enable_SSL_Bool, oErr))
                {
                    case Database_Transaction_Response.Db_Successful:
                        {
                            break;
                        }
                    case Database_Transaction_Response.DB_Unsuccessful:
                        {
                            SendeMail = false;
                            return SendeMail;
                        }
                    case Database_Transaction_Response.Db_Error:
                        {
                            SendeMail = false;
                            return SendeMail;
                        }
                }

                string SMTPUserName = null;
                SMTPUserName = oSMTP_Mail_User;
                string SMTPPassword = null;
                SMTPPassword = oSMTP_Mail_Password;
                objMail = new System.Net.Mail.MailMessage();
                objMail.Subject = MailSubject;
                // With AsAttachment, the body is sent as plain text whatever IsBodyHtml says, and
                // files are taken from FilePath. Without it, IsBodyHtml chooses between the
                // decoded HTML body and the raw text.
                if (AsAttachment)
                {
                    objMail.Body = MailMessage;
                    objMail.IsBodyHtml = false;
                    if (!string.IsNullOrEmpty(FilePath))
                    {
                        string[] arrFilePath = null;
                        // Only semicolons separate paths here, and the paths are not trimmed. For
                        // example, "C:\a.pdf;;C:\b.pdf" splits into three entries, the empty
                        // middle one is skipped, and two files are attached. A path that cannot be
                        // opened makes the Attachment constructor throw, which ends the send.
                        arrFilePath = FilePath.Split(Convert.ToChar(";"));
                        int pAttCounter = 0;
                        for (pAttCounter = 0; pAttCounter <= arrFilePath.Length - 1; pAttCounter++)
                        {
                            if (!string.IsNullOrEmpty(arrFilePath[pAttCounter].ToString()))
                            {
                                objMail.Attachments.Add(new Attachment(arrFilePath[pAttCounter]));
                            }
                        }
                    }
                }
                else
                {
                    objMail.IsBodyHtml = IsBodyHtml;
                    if (IsBodyHtml)
                    {
                        // The caller is expected to pass HTML-encoded markup. For example,
                        // "&lt;b&gt;Hi&lt;/b&gt;" is sent as "<b>Hi</b>".
                        objMail.Body = HttpUtility.HtmlDecode(MailMessage);
                    }
                    else
                    {
                        objMail.Body = MailMessage;
                    }
                }

                // The sender address is the configured SMTP user, so SMTP_Mail_User must have
                // e-mail address form, or the MailAddress constructor throws. An empty DisplayName
                // sends the bare address.
                objMail.From = new System.Net.Mail.MailAddress(oSMTP_Mail_User, DisplayName);
                // An empty ToUser adds no To recipients, and the mail can still go out through CC
                // or BCC. If all three lists end up empty, SmtpClient.Send throws.
                if (!string.IsNullOrEmpty(ToUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = ToUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    int pToCounter = 0;
                    for (pToCounter = 0; pToCounter <= arrDestAddress.Length - 1; pToCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pToCounter].ToString()))
                        {
                            objMail.To.Add(new MailAddress(arrDestAddress[pToCounter].Trim()));
                        }
                    }
                }

                // CC and BCC lists are parsed the same way as To: commas and semicolons both
                // separate, empty entries are skipped, and each address is trimmed.
                if (!string.IsNullOrEmpty(CCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = CCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pCcCounter = 0; pCcCounter <= arrDestAddress.Length - 1; pCcCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pCcCounter].ToString()))
                        {
                            objMail.CC.Add(new MailAddress(arrDestAddress[pCcCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(BCCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = BCCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pBccCounter = 0; pBccCounter <= arrDestAddress.Length - 1; pBccCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pBccCounter].ToString()))
                        {
                            objMail.Bcc.Add(new MailAddress(arrDestAddress[pBccCounter].Trim()));
                        }
                    }
                }

                // This inner handler catches only SmtpException and throws a new Exception. The
                // outer handler then catches that exception and wraps it again, so the SMTP error
                // text arrives nested inside two ToString layers, and oErr.ErrMsg ends with the
                // outer handler's message.
                try
                {
                    SmtpClient SmtpMail = new SmtpClient();
                    string oSMTP_Anonymous_Authentication = null;
                    // The key must exist in the application configuration. A missing key yields
                    // null, and calling ToString on it throws, which the outer handler wraps like
                    // any other failure.
                    oSMTP_Anonymous_Authentication = ConfigurationManager.AppSettings["SMTP_Anonymous_Authentication_YN"].ToString();
                    // A value of Y or YES, in any case, leaves the credentials unassigned. Any
                    // other value logs in with the entity's SMTP user and password.
                    if (oSMTP_Anonymous_Authentication.ToUpper() == "Y" | oSMTP_Anonymous_Authentication.ToUpper() == "YES")
                    {
                        SmtpMail.UseDefaultCredentials = false;
                    }
                    else
                    {
                        SmtpMail.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                    }

                    SmtpMail.Host = oSMTP_Mail_Server;
                    SmtpMail.EnableSsl = oSMTP_Enable_SSL_Bool;
                    // SMTP_Mail_Port must hold an integer. "587" becomes 587, while text such as
                    // "smtp" makes Convert.ToInt32 throw a FormatException before anything is
                    // sent.
                    SmtpMail.Port = Convert.ToInt32(oSMTP_Mail_Port);
                    SmtpMail.Send(objMail);
                    SendeMail = true;
                }
                catch (SmtpException exmail)
                {
                    oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                    SendeMail = false;
                    oErr.ErrMsg = null;
                    throw new Exception(exmail.ToString());
                }
            }
            catch (Exception exSendeMail)
            {
                // Reached by any failure after the start of the try, including exceptions from
                // Check_eMailSetup and the rewrapped SMTP error. The caller gets the generic text
                // in oErr.ErrMsg and an exception whose Message holds the full original text.
                oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                SendeMail = false;
                throw new Exception(exSendeMail.ToString());
            }
            finally
            {
                // Disposing the message also disposes its attachments, which releases the files
                // they opened. The null-conditional covers failures that occur before the message
                // exists.
                objMail?.Dispose();
            }

            return SendeMail;
        }

        /// <summary>
        /// Like SendeMail, but it also embeds the images from oImageDetails as inline attachments
        /// that an HTML body can reference by content ID. The body is sent exactly as passed,
        /// without HTML decoding. It throws on failure the same way SendeMail does, and returns
        /// false when the setup check reports missing settings.
        /// </summary>
        public bool SendeMail_imageContent(string EntityId, string ToUser, string MailSubject, string MailMessage, bool IsBodyHtml, MailImageDetailsDC[] oImageDetails, ErrorDetailsDC oErr, string DisplayName = "", string CCUser = "", string BCCUser = "", bool AsAttachment = false, string FilePath = "")
        {
            bool SendeMail_imageContent = false;
            System.Net.Mail.MailMessage objMail = null;
            try
            {
                SendeMail_imageContent = false;
                string oSMTP_Mail_Server = "";
                string oSMTP_Mail_User = "";
                string oSMTP_Mail_Password = "";
                string oSMTP_Mail_Port = "";
                bool oSMTP_Enable_SSL_Bool = false;
                switch (Check_eMailSetup(EntityId, ref oSMTP_Mail_Server, ref oSMTP_Mail_User, ref oSMTP_Mail_Password, ref oSMTP_Mail_Port, ref oSMTP_Enable_SSL_Bool, oErr))
                {
                    case Database_Transaction_Response.Db_Successful:
                        {
                            break;
                        }
                    case Database_Transaction_Response.DB_Unsuccessful:
                        {
                            SendeMail_imageContent = false;
                            return SendeMail_imageContent;
                        }
                    case Database_Transaction_Response.Db_Error:
                        {
                            SendeMail_imageContent = false;
                            return SendeMail_imageContent;
                        }
                }

                string SMTPUserName = null;
                SMTPUserName = oSMTP_Mail_User;
                string SMTPPassword = null;
                SMTPPassword = oSMTP_Mail_Password;
                objMail = new System.Net.Mail.MailMessage();
                objMail.Subject = MailSubject;
                // With AsAttachment, files from FilePath are attached. The body settings chosen in
                // either branch are replaced in the send block below.
                if (AsAttachment)
                {
                    objMail.Body = MailMessage;
                    objMail.IsBodyHtml = false;
                    if (!string.IsNullOrEmpty(FilePath))
                    {
                        string[] arrFilePath = null;
                        // Uses the same semicolon-only, untrimmed path list as SendeMail. Images
                        // from oImageDetails are attached separately, just before sending.
                        arrFilePath = FilePath.Split(Convert.ToChar(";"));
                        int pAttCounter = 0;
                        for (pAttCounter = 0; pAttCounter <= arrFilePath.Length - 1; pAttCounter++)
                        {
                            if (!string.IsNullOrEmpty(arrFilePath[pAttCounter].ToString()))
                            {
                                objMail.Attachments.Add(new Attachment(arrFilePath[pAttCounter]));
                            }
                        }
                    }
                }
                else
                {
                    objMail.IsBodyHtml = IsBodyHtml;
                }

                objMail.From = new System.Net.Mail.MailAddress(oSMTP_Mail_User, DisplayName);
                if (!string.IsNullOrEmpty(ToUser))
                {
                    string[] arrDestAddress = null;
                    // Recipient parsing matches SendeMail: commas or semicolons separate
                    // addresses, empty entries are skipped, and every address is trimmed.
                    arrDestAddress = ToUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    int pToCounter = 0;
                    for (pToCounter = 0; pToCounter <= arrDestAddress.Length - 1; pToCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pToCounter].ToString()))
                        {
                            objMail.To.Add(new MailAddress(arrDestAddress[pToCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(CCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = CCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pCcCounter = 0; pCcCounter <= arrDestAddress.Length - 1; pCcCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pCcCounter].ToString()))
                        {
                            objMail.CC.Add(new MailAddress(arrDestAddress[pCcCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(BCCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = BCCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pBccCounter = 0; pBccCounter <= arrDestAddress.Length - 1; pBccCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pBccCounter].ToString()))
                        {
                            objMail.Bcc.Add(new MailAddress(arrDestAddress[pBccCounter].Trim()));
                        }
                    }
                }

                try
                {
                    // A null oImageDetails sends the message without inline images.
                    if ((oImageDetails != null))
                    {
                        DataTable oImageDetailsDT = null;
                        // The array is converted into a DataTable by the ToDataTable extension,
                        // and the loop reads the imageID and imagePath columns. A table without
                        // those columns makes the DataRow indexer throw.
                        oImageDetailsDT = oImageDetails.ToDataTable<MailImageDetailsDC>();
                        foreach (DataRow oImageRow in oImageDetailsDT.Rows)
                        {
                            // These locals are dynamic, so the ContentId assignment is bound at
                            // run time and needs imageID to hold a string. The inline disposition
                            // lets the HTML body show an image through a cid reference; for
                            // example, imageID "logo" is shown by <img src="cid:logo">.
                            dynamic imgID = oImageRow["imageID"];
                            dynamic imgattachment = new Attachment(oImageRow["imagePath"].ToString());
                            imgattachment.ContentId = imgID;
                            imgattachment.ContentDisposition.Inline = true;
                            objMail.Attachments.Add(imgattachment);
                        }
                    }

                    // This overrides the branch above, so the message is HTML in every case and
                    // MailMessage is sent as given.
                    objMail.IsBodyHtml = true;

                    objMail.Body = MailMessage;

                    SmtpClient SmtpMail = new SmtpClient();
                    string oSMTP_Anonymous_Authentication = null;

                    // Uses the same Y/YES rule for skipping credentials as SendeMail, and a
                    // missing key throws in the same way.
                    oSMTP_Anonymous_Authentication = ConfigurationManager.AppSettings["SMTP_Anonymous_Authentication_YN"].ToString();
                    if (oSMTP_Anonymous_Authentication.ToUpper() == "Y" | oSMTP_Anonymous_Authentication.ToUpper() == "YES")
                    {
                        SmtpMail.UseDefaultCredentials = false;
                    }
                    else
                    {
                        SmtpMail.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                    }

                    SmtpMail.Host = oSMTP_Mail_Server;
                    SmtpMail.EnableSsl = oSMTP_Enable_SSL_Bool;
                    // The port text must parse as an integer, or Convert.ToInt32 throws before
                    // sending.
                    SmtpMail.Port = Convert.ToInt32(oSMTP_Mail_Port);
                    SmtpMail.Send(objMail);
                    SendeMail_imageContent = true;
                }
                catch (SmtpException exmail)
                {
                    // Works as in SendeMail: the SMTP error is rethrown, caught again by the outer
                    // handler and wrapped once more.
                    oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                    SendeMail_imageContent = false;
                    oErr.ErrMsg = null;
                    throw new Exception(exmail.ToString());
                }
            }
            catch (Exception exSendeMail)
            {
                // Sets the generic message for the caller and rethrows with the original
                // exception's full text.
                oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                SendeMail_imageContent = false;
                throw new Exception(exSendeMail.ToString());
            }
            finally
            {
                // Releases the message and its attachments, inline images included, whether or not
                // the send succeeded.
                objMail?.Dispose();
            }

            return SendeMail_imageContent;
        }

        /// <summary>
        /// Loads the SMTP settings for EntityID into the ref arguments and collects the names of
        /// any missing ones in oErr.ErrMsg. It returns Completed only when nothing was collected.
        /// EntityID must be numeric: a non-numeric value makes Convert.ToInt32 throw, which is
        /// rethrown as PelroRioServiceException.
        /// </summary>
        public Database_Transaction_Response Check_eMailSetup(string EntityID, ref string oSMTP_Mail_Server, ref string oSMTP_Mail_User, ref string oSMTP_Mail_Password, ref string oSMTP_Mail_Port, ref bool oSMTP_Enable_SSL_Bool, ErrorDetailsDC oErr)
        {
            Database_Transaction_Response Check_eMailSetup = default(Database_Transaction_Response);
            try
            {
                string oSMTP_Enable_SSL = "";
                DataSet myDataset = new DataSet();
                oSMTP_Mail_Server = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Server", Convert.ToInt32(EntityID), "");
                // A missing server first adds a lead-in sentence, and the check further down then
                // adds the server's bracketed name. With only the server missing and ErrMsg null
                // on entry, the final text is "Incomplete eMail setup.[SMTP Mail Server] not
                // set.".
                if ((oSMTP_Mail_Server == null) || oSMTP_Mail_Server == "")
                {
                    oErr.ErrMsg = "Incomplete eMail setup.";
                }

                oSMTP_Mail_User = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_User", Convert.ToInt32(EntityID), "");
                oSMTP_Mail_Password = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Password", Convert.ToInt32(EntityID), "");
                oSMTP_Mail_Port = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Mail_Port", Convert.ToInt32(EntityID), "");
                // Empty, N or NO turns SSL off, and Y or YES (trimmed, any case) turns it on. Any
                // other text, such as "TRUE", leaves the flag as the caller passed it, which is
                // false from every caller in this class.
                oSMTP_Enable_SSL = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SMTP_Enable_SSL", Convert.ToInt32(EntityID), "");

                //Check if SSL is empty
                if (string.IsNullOrEmpty(oSMTP_Enable_SSL))
                {
                    oSMTP_Enable_SSL_Bool = false;
                }
                else if (oSMTP_Enable_SSL.Trim().ToUpper() == "N" | oSMTP_Enable_SSL.Trim().ToUpper() == "NO")
                {
                    oSMTP_Enable_SSL_Bool = false;
                }
                else if (oSMTP_Enable_SSL.Trim().ToUpper() == "Y" | oSMTP_Enable_SSL.Trim().ToUpper() == "YES")
                {
                    oSMTP_Enable_SSL_Bool = true;
                }

                // Each missing required value appends its bracketed name. SSL is not required,
                // because an empty SSL setting simply means off.
                if (string.IsNullOrEmpty(oSMTP_Mail_Server))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Server]";
                }

                if (string.IsNullOrEmpty(oSMTP_Mail_User))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail User]";
                }

                if (string.IsNullOrEmpty(oSMTP_Mail_Password))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Password]";
                }

                // For example, with the user and port missing and ErrMsg null on entry, the text
                // grows to "[SMTP Mail User][SMTP Mail Port]", and " not set." is added below.
                if (string.IsNullOrEmpty(oSMTP_Mail_Port))
                {
                    oErr.ErrMsg = oErr.ErrMsg + "[SMTP Mail Port]";
                }

                // A null message becomes empty and any other text is trimmed. A caller passing
                // null or blank therefore gets an empty ErrMsg back on success. A null oErr throws
                // here at the latest, and that exception is rethrown as PelroRioServiceException.
                if ((oErr.ErrMsg == null))
                {
                    oErr.ErrMsg = "";
                }
                else
                {
                    oErr.ErrMsg = oErr.ErrMsg.Trim();
                }

                // The checks append to whatever oErr.ErrMsg held on entry. Any non-blank text
                // already there therefore produces DB_Unsuccessful even when every setting exists,
                // so ErrMsg needs to be null or blank before the call.
                if (string.IsNullOrEmpty(oErr.ErrMsg))
                {
                    Check_eMailSetup = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    // The suffix turns the list of names into a sentence that callers can show as
                    // it is.
                    oErr.ErrMsg = oErr.ErrMsg + " not set.";
                    Check_eMailSetup = Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception exCheckeMailSetup)
            {
                Check_eMailSetup = Database_Transaction_Response.Db_Error;
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exCheckeMailSetup);
            }

            return Check_eMailSetup;
        }


        /// <summary>
        /// Sends an HTML message with inline images from oImageDetails and no file attachments.
        /// Unlike SendeMail and SendeMail_imageContent, it returns false instead of throwing when
        /// sending fails. That covers exceptions from the setup check as well, and oErr.ErrMsg is
        /// set to the generic text, so the original error details are not passed back.
        /// </summary>
        public bool SendeMail_imageContentOnly(string EntityId, string ToUser, string MailSubject, string MailMessage, bool IsBodyHtml, MailImageDetailsDC[] oImageDetails, ErrorDetailsDC oErr, string DisplayName = "", string CCUser = "", string BCCUser = "")
        {
            bool SendeMail_imageContentOnly = false;
            System.Net.Mail.MailMessage objMail = null;
            try
            {
                SendeMail_imageContentOnly = false;
                string oSMTP_Mail_Server = "";
                string oSMTP_Mail_User = "";
                string oSMTP_Mail_Password = "";
                string oSMTP_Mail_Port = "";
                bool oSMTP_Enable_SSL_Bool = false;
                switch (Check_eMailSetup(EntityId, ref oSMTP_Mail_Server, ref oSMTP_Mail_User, ref oSMTP_Mail_Password, ref oSMTP_Mail_Port, ref oSMTP_Enable_SSL_Bool, oErr))
                {
                    case Database_Transaction_Response.Db_Successful:
                        {
                            break;
                        }
                    case Database_Transaction_Response.DB_Unsuccessful:
                        {
                            SendeMail_imageContentOnly = false;
                            return SendeMail_imageContentOnly;
                        }
                    case Database_Transaction_Response.Db_Error:
                        {
                            SendeMail_imageContentOnly = false;
                            return SendeMail_imageContentOnly;
                        }
                }

                string SMTPUserName = null;
                SMTPUserName = oSMTP_Mail_User;
                string SMTPPassword = null;
                SMTPPassword = oSMTP_Mail_Password;
                objMail = new System.Net.Mail.MailMessage();
                objMail.Subject = MailSubject;
                // Both values set here are replaced in the send block, which always sends
                // MailMessage as HTML.
                objMail.Body = MailMessage;
                objMail.IsBodyHtml = IsBodyHtml;
                // As in SendeMail, the SMTP user serves as the From address and must have e-mail
                // address form.
                objMail.From = new System.Net.Mail.MailAddress(oSMTP_Mail_User, DisplayName);
                if (!string.IsNullOrEmpty(ToUser))
                {
                    string[] arrDestAddress = null;
                    // Same recipient parsing as SendeMail: both separators work, empty entries are
                    // skipped, and addresses are trimmed.
                    arrDestAddress = ToUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    int pToCounter = 0;
                    for (pToCounter = 0; pToCounter <= arrDestAddress.Length - 1; pToCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pToCounter].ToString()))
                        {
                            objMail.To.Add(new MailAddress(arrDestAddress[pToCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(CCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = CCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pCcCounter = 0; pCcCounter <= arrDestAddress.Length - 1; pCcCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pCcCounter].ToString()))
                        {
                            objMail.CC.Add(new MailAddress(arrDestAddress[pCcCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(BCCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = BCCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pBccCounter = 0; pBccCounter <= arrDestAddress.Length - 1; pBccCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pBccCounter].ToString()))
                        {
                            objMail.Bcc.Add(new MailAddress(arrDestAddress[pBccCounter].Trim()));
                        }
                    }
                }

                try
                {
                    // Each row becomes an inline attachment keyed by imageID, as in
                    // SendeMail_imageContent. A missing image file or column makes this throw,
                    // which ends in a false result.
                    DataTable oImageDetailsDT = null;
                    oImageDetailsDT = oImageDetails.ToDataTable<MailImageDetailsDC>();
                    foreach (DataRow oImageRow in oImageDetailsDT.Rows)
                    {
                        dynamic imgID = oImageRow["imageID"];
                        dynamic imgattachment = new Attachment(oImageRow["imagePath"].ToString());
                        imgattachment.ContentId = imgID;
                        imgattachment.ContentDisposition.Inline = true;
                        objMail.Attachments.Add(imgattachment);
                    }

                    objMail.IsBodyHtml = true;
                    objMail.Body = MailMessage;
                    SmtpClient SmtpMail = new SmtpClient();
                    string oSMTP_Anonymous_Authentication = null;
                    // A missing app setting makes ToString throw, and the outer handler turns that
                    // into false.
                    oSMTP_Anonymous_Authentication = ConfigurationManager.AppSettings["SMTP_Anonymous_Authentication_YN"].ToString();
                    if (oSMTP_Anonymous_Authentication.ToUpper() == "Y" | oSMTP_Anonymous_Authentication.ToUpper() == "YES")
                    {
                        SmtpMail.UseDefaultCredentials = false;
                    }
                    else
                    {
                        SmtpMail.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                    }

                    SmtpMail.Host = oSMTP_Mail_Server;
                    SmtpMail.EnableSsl = oSMTP_Enable_SSL_Bool;
                    // A non-numeric port throws here, and the outer handler turns that into false
                    // without sending.
                    SmtpMail.Port = Convert.ToInt32(oSMTP_Mail_Port);
                    SmtpMail.Send(objMail);
                    SendeMail_imageContentOnly = true;
                }
                catch (SmtpException)
                {
                    // The SMTP exception itself is dropped, and only the generic text reaches the
                    // caller.
                    oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                    SendeMail_imageContentOnly = false;
                }
            }
            catch (Exception)
            {
                // Also catches setup-check exceptions and bad addresses or files, turning each
                // into false with the same generic text.
                oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                SendeMail_imageContentOnly = false;
            }
            finally
            {
                // Releases the message and its inline image attachments on every path.
                objMail?.Dispose();
            }

            return SendeMail_imageContentOnly;
        }

        /// <summary>
        /// Sends the files named in FilePath as attachments, with the body always sent as HTML.
        /// Like SendeMail_imageContentOnly, it returns false instead of throwing when sending
        /// fails. Files are attached only when AsAttachment is true.
        /// </summary>
        public bool SendeMail_fileAttachmentOnly(string EntityId, string ToUser, string MailSubject, string MailMessage, bool IsBodyHtml, ErrorDetailsDC oErr, string DisplayName = "", string CCUser = "", string BCCUser = "", bool AsAttachment = false, string FilePath = "")
        {
            bool SendeMail_fileAttachmentOnly = false;
            System.Net.Mail.MailMessage objMail = null;
            try
            {
                SendeMail_fileAttachmentOnly = false;
                string oSMTP_Mail_Server = "";
                string oSMTP_Mail_User = "";
                string oSMTP_Mail_Password = "";
                string oSMTP_Mail_Port = "";
                bool oSMTP_Enable_SSL_Bool = false;
                switch (Check_eMailSetup(EntityId, ref oSMTP_Mail_Server, ref oSMTP_Mail_User, ref oSMTP_Mail_Password, ref oSMTP_Mail_Port, ref oSMTP_Enable_SSL_Bool, oErr))
                {
                    case Database_Transaction_Response.Db_Successful:
                        {
                            break;
                        }
                    case Database_Transaction_Response.DB_Unsuccessful:
                        {
                            SendeMail_fileAttachmentOnly = false;
                            return SendeMail_fileAttachmentOnly;
                        }
                    case Database_Transaction_Response.Db_Error:
                        {
                            SendeMail_fileAttachmentOnly = false;
                            return SendeMail_fileAttachmentOnly;
                        }
                }

                string SMTPUserName = null;
                SMTPUserName = oSMTP_Mail_User;
                string SMTPPassword = null;
                SMTPPassword = oSMTP_Mail_Password;
                objMail = new System.Net.Mail.MailMessage();
                objMail.Subject = MailSubject;
                // With AsAttachment false, no file is attached even if FilePath is set.
                if (AsAttachment)
                {
                    objMail.Body = MailMessage;
                    objMail.IsBodyHtml = false;
                    if (!string.IsNullOrEmpty(FilePath))
                    {
                        string[] arrFilePath = null;
                        // Paths are separated only by semicolons and are not trimmed. Empty
                        // entries such as the one in "a.pdf;;b.pdf" are skipped.
                        arrFilePath = FilePath.Split(Convert.ToChar(";"));
                        int pAttCounter = 0;
                        for (pAttCounter = 0; pAttCounter <= arrFilePath.Length - 1; pAttCounter++)
                        {
                            if (!string.IsNullOrEmpty(arrFilePath[pAttCounter].ToString()))
                            {
                                objMail.Attachments.Add(new Attachment(arrFilePath[pAttCounter]));
                            }
                        }
                    }
                }
                else
                {
                    objMail.IsBodyHtml = IsBodyHtml;
                }

                objMail.From = new System.Net.Mail.MailAddress(oSMTP_Mail_User, DisplayName);
                if (!string.IsNullOrEmpty(ToUser))
                {
                    string[] arrDestAddress = null;
                    // Same recipient parsing as SendeMail. An entry of only spaces reaches
                    // MailAddress empty and throws, and this method turns that into false.
                    arrDestAddress = ToUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    int pToCounter = 0;
                    for (pToCounter = 0; pToCounter <= arrDestAddress.Length - 1; pToCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pToCounter].ToString()))
                        {
                            objMail.To.Add(new MailAddress(arrDestAddress[pToCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(CCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = CCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pCcCounter = 0; pCcCounter <= arrDestAddress.Length - 1; pCcCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pCcCounter].ToString()))
                        {
                            objMail.CC.Add(new MailAddress(arrDestAddress[pCcCounter].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(BCCUser))
                {
                    string[] arrDestAddress = null;
                    arrDestAddress = BCCUser.Replace(Convert.ToChar(","), Convert.ToChar(";")).Split(Convert.ToChar(";"));
                    for (int pBccCounter = 0; pBccCounter <= arrDestAddress.Length - 1; pBccCounter++)
                    {
                        if (!string.IsNullOrEmpty(arrDestAddress[pBccCounter].ToString()))
                        {
                            objMail.Bcc.Add(new MailAddress(arrDestAddress[pBccCounter].Trim()));
                        }
                    }
                }

                try
                {
                    // This overrides the branch above, so the body is HTML even where AsAttachment
                    // chose plain text.
                    objMail.IsBodyHtml = true;
                    objMail.Body = MailMessage;
                    SmtpClient SmtpMail = new SmtpClient();
                    string oSMTP_Anonymous_Authentication = null;
                    // Y or YES skips assigning credentials, and any other value uses the entity's
                    // SMTP user and password. A missing key ends in false.
                    oSMTP_Anonymous_Authentication = ConfigurationManager.AppSettings["SMTP_Anonymous_Authentication_YN"].ToString();
                    if (oSMTP_Anonymous_Authentication.ToUpper() == "Y" | oSMTP_Anonymous_Authentication.ToUpper() == "YES")
                    {
                        SmtpMail.UseDefaultCredentials = false;
                    }
                    else
                    {
                        SmtpMail.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                    }

                    SmtpMail.Host = oSMTP_Mail_Server;
                    SmtpMail.EnableSsl = oSMTP_Enable_SSL_Bool;
                    // The port text must parse as an integer, or the send is abandoned and false
                    // is returned.
                    SmtpMail.Port = Convert.ToInt32(oSMTP_Mail_Port);
                    SmtpMail.Send(objMail);
                    SendeMail_fileAttachmentOnly = true;
                }
                catch (SmtpException)
                {
                    // As in SendeMail_imageContentOnly, the SMTP error details are dropped in
                    // favour of the generic text.
                    oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                    SendeMail_fileAttachmentOnly = false;
                }
            }
            catch (Exception)
            {
                // Covers failures from the setup check, address parsing and attachment files, each
                // returned as false.
                oErr.ErrMsg = "Exception: Cannot send mail. Check email setup.";
                SendeMail_fileAttachmentOnly = false;
            }
            finally
            {
                // Disposing the message also releases every attached file, whether or not the send
                // succeeded.
                objMail?.Dispose();
            }

            return SendeMail_fileAttachmentOnly;
        }
    }
}
