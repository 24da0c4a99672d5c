/*
 * Sends one export file by SMTP using the email settings held in the INTMAP_Settings passed in,
 * and returns whether the send completed. Export first logs the settings and the incoming text. It
 * then configures an SmtpClient (credentials only when a password is set, host, port, SSL) and a
 * MailMessage (sender, To, optional CC, subject, and a body read from the target file and
 * optionally passed through ExternalEncryptData). The same file is optionally attached. Any
 * exception during setup or sending is logged with the file name and becomes a false result, and
 * the client, message and attachment are disposed on every path.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using System;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;
using PelroRio.Services.Interface.DataContracts;
using System.IO;

namespace PelroRio.Services.Interface.Service
{
    internal class EmailExport
    {

        /// <summary>
        /// Logger supplied by the caller; receives both the debug output and the error output of
        /// each export.
        /// </summary>
        private Logger oLogger;
        public EmailExport(PelroRio.NDLib.Core.Com.Logger log)
        {
            this.oLogger = log;
        }


        /// <summary>
        /// Returns true only when SmtpClient.Send returns without throwing. Every failure is logged
        /// and yields false instead of propagating, including a missing target file, a non-numeric
        /// port string rejected by Convert.ToInt32, or an Email_Subject that string.Format rejects.
        /// The subject's {0} receives OptionID, so "Export {0}" with OptionID "7" gives "Export 7".
        /// The mail body is read from targetfilename, not from targetContent.
        /// </summary>
        internal bool Export(INTMAP_Settings oIntMap, string targetContent, string targetfilename, string STPDealNo, string OptionID)
        {
            StringBuilder tmpStringBuilder = null;

            bool isSent;
            SmtpClient smtpClient = null;
            MailMessage tmpMailMessage = null;
            Attachment attachment = null;

            string strDate = string.Empty;

            PELRORIO_ED_PROCESSOR finIQEDProcessor = null;

            CommonMethod commonMethod = new CommonMethod();
            DecryptKey decryptKey = new DecryptKey();
            try
            {
                try
                {
                    // Serialising the settings for the debug log is wrapped separately, so a
                    // failure there is only logged and does not stop the email from being sent.
                    this.oLogger.LogDebugMessage(commonMethod.SoapMessageLog(oIntMap.PelroRio_Email_Settings, typeof(PelroRio_Email_Settings)));
                }
                catch (Exception ex)
                {
                    this.oLogger.LogErrorMessage("Error while capturing email settings " + ex.ToString());
                }



                isSent = false;

                tmpStringBuilder = new StringBuilder();
                smtpClient = new SmtpClient();
                tmpMailMessage = new MailMessage();


                // Every '~' in each line of targetContent is replaced by a space, and the result
                // is written to the debug log.
                foreach (string tmpMessage in targetContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                {
                    tmpStringBuilder.AppendLine(tmpMessage.Replace("~", " "));
                }
                this.oLogger.LogDebugMessage("Body : ");
                this.oLogger.LogDebugMessage(tmpStringBuilder.ToString());
                tmpStringBuilder.AppendLine("");
                tmpStringBuilder.AppendLine("");
                tmpStringBuilder.AppendLine("This is an automated message from the PelroRio Application. Please do not reply.");

                //Set Credentials. (Authenticate Credentials)
                if (!string.IsNullOrWhiteSpace(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Password))
                {
                    // Runs only when a sender password is configured; otherwise the client sends
                    // without explicit credentials. The stored password is turned into the plain
                    // value by a PELRORIO_ED_PROCESSOR built from the server name and the stored
                    // value. That value is paired with the sender address as the user name.
                    finIQEDProcessor = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(
                        PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(
                                                                oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Name,
                                                                        oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Password.ToString(),
                                                                        PelroRioCyptoContext.Other
                                                                    )
                                                                 );
                    smtpClient.Credentials = new System.Net.NetworkCredential(
                                                            oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address,
                                                                finIQEDProcessor.Get_Decrypted_Val()
                                                            );
                }



                //SET Host Name / IP Address.
                smtpClient.Host = oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Name;
                //Set Server Port.
                smtpClient.Port = Convert.ToInt32(oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Port);
                //Set SSL.
                smtpClient.EnableSsl = oIntMap.PelroRio_Email_Settings.SSL_Enabled;
                //Set Transport Method.
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                //Set From Address.
                tmpMailMessage.From = new MailAddress(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address);
                //Set To Recepient.
                tmpMailMessage.To.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_To_Address);
                //Set CC Recepient.


                if (!string.IsNullOrWhiteSpace(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address))
                {
                    // A blank or whitespace CC setting adds no CC recipient.
                    tmpMailMessage.CC.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address);
                }

                //Set Is BodyHtml.
                tmpMailMessage.IsBodyHtml = true;
                //Set Body Encoding.
                tmpMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                //Set Subject.
                tmpMailMessage.Subject = string.Format(oIntMap.PelroRio_Email_Settings.Email_Subject, OptionID);

                //Set Message Body.
                if (oIntMap.FTDP_ExtEncryptionToDataYN)
                {
                    // With external encryption switched on, the file text and
                    // FTDP_ExtEncryptionKey go to ExternalEncryptData, and its result becomes the
                    // HTML body.
                    tmpMailMessage.Body = decryptKey.ExternalEncryptData(this.oLogger, File.ReadAllText(targetfilename), oIntMap.FTDP_ExtEncryptionKey);
                }
                else
                {
                    tmpMailMessage.Body = File.ReadAllText(targetfilename);
                }

                //Set Message Body Encoding.
                tmpMailMessage.BodyTransferEncoding = TransferEncoding.QuotedPrintable;

                // The target file is attached only when IsAttachement is true.
                if (oIntMap.PelroRio_Email_Settings.IsAttachement == true)
                {
                    attachment = new System.Net.Mail.Attachment(targetfilename);
                    tmpMailMessage.Attachments.Add(attachment);
                }

                //Send Mail!
                smtpClient.Send(tmpMailMessage);

                // Set only after Send returns, so any exception thrown by Send leaves the result
                // false.
                isSent = true;

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage(" Error while sending email for target file name : " + targetfilename + " Error : " + ex.ToString());

                isSent = false;
            }
            finally
            {
                tmpStringBuilder = null;
                // Disposal runs whether or not sending succeeded; the null checks cover an
                // exception thrown before each object was created.
                if (attachment != null) attachment.Dispose();
                if (tmpMailMessage != null) tmpMailMessage.Dispose();
                if (smtpClient != null) smtpClient.Dispose();
            }
            return isSent;
        }
    }
}
