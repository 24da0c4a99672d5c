/*
 * Sends one message to one recipient, plus an optional single copy recipient, through the given
 * SMTP host and returns true once the send completes. The common failure kinds are rethrown as
 * plain exceptions with a readable message and the original as inner exception. Other exception
 * types propagate unchanged, so the method never returns false.
 */
using System;
using System.Linq;
using System.Net.Mail;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace PelroRio.NDLib.Core.Com
{
    public class Core_Mail
    {
        public static bool SendMail(string EmailTo, string EmailFrom, string DisplayName, string SenderPassword, string MailSubject, string MailMessage, string Host, string CCAddress = "", string MsgType = "HTML", bool SSLEnabled = false)
        {
            bool functionReturnValue = default;
            MailMessage insMailMessage;
            SmtpClient insSmtpClient;
            try
            {
                insMailMessage = new System.Net.Mail.MailMessage();

                // The match is case-sensitive: only exactly HTML gives an HTML body, while html or
                // Text send plain text.
                if (Operators.CompareString(MsgType, "HTML", false) == 0)
                {
                    insMailMessage.IsBodyHtml = true;
                }

                insMailMessage.From = new System.Net.Mail.MailAddress(EmailFrom, DisplayName);
                insMailMessage.To.Add(new System.Net.Mail.MailAddress(EmailTo));
                // Greater than the empty string means the text is non-empty. A MailAddress holds
                // one address, so a list of several makes its constructor throw a FormatException.
                if (Operators.CompareString(CCAddress, "", false) > 0)
                {
                    insMailMessage.CC.Add(new System.Net.Mail.MailAddress(CCAddress));
                }
                insMailMessage.Subject = MailSubject;
                insMailMessage.Body = MailMessage;

                insSmtpClient = new SmtpClient();
                insSmtpClient.Host = Host;

                if (SSLEnabled)
                {
                    insSmtpClient.EnableSsl = true;
                }
                // Credentials are set only when both the sender and the password are given;
                // otherwise the client sends without setting them.
                if (!string.IsNullOrEmpty(EmailFrom) && !string.IsNullOrEmpty(SenderPassword))
                {
                    insSmtpClient.Credentials = (new System.Net.NetworkCredential(EmailFrom, SenderPassword));
                }

                insSmtpClient.Send(insMailMessage);
                functionReturnValue = true;
            }
            catch (ArgumentException ex)
            {
                throw new Exception("You must type from and to e-mail addresses!", ex);

            }
            catch (FormatException ex)
            {

                throw new Exception("You must provide valid from and to e-mail addresses!", ex);
            }
            catch (InvalidOperationException ex)
            {

                throw new Exception("Please provide a server name - No SMTP server provided!", ex);
            }
            catch (SmtpFailedRecipientException ex)
            {

                // This catch must come before the SmtpException one because
                // SmtpFailedRecipientException derives from SmtpException.
                throw new Exception("The mail server says that there is no mailbox for " + EmailTo + "!", ex);

            }
            catch (SmtpException ex)
            {
                // GetBaseException walks the inner exceptions to the innermost one, so the message
                // shown is that exception's message.
                Exception baseException = ex.GetBaseException();
                throw new Exception("Could not send message: " + baseException.Message + "!", ex);
             
            }
            finally
            {
                insMailMessage = null;
                insSmtpClient = null;
            }

            return functionReturnValue;
        }

    }
}
