/*
 * Builds and sends e-mail over SMTP. Export takes the server, addresses, subject and encrypted
 * sender password from the INTMAP_Settings it is given. It decrypts the password, sends the text
 * with a fixed footer and, if enabled, a file, and reports the outcome only as a bool.
 * Notify_ToDealerDeskGroupEmailID instead forwards to PelroRioApp_NotificationService and reports
 * failure through an ErrorDetailsDC.
 */
using System;
using System.Net.Mail;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.ServicesMIFID.OrderManagement.DataContract;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.ServicesMIFID.OrderManagement
{
    #region  :EMAIL EXPORT :

    internal class EmailExport 
    {
        #region  :DECLARATION:
        /// <summary>
        /// Set from the caller's logger in Notify_ToDealerDeskGroupEmailID; Export writes no log
        /// lines.
        /// </summary>
        private Logger oLogger;
        #endregion

        #region :PUBLIC METHODS:

        /// <summary>
        /// Returns true only when SmtpClient.Send completes. Any exception is caught and yields
        /// false with no detail kept, whether it comes from the settings, decryption, address
        /// parsing, the attachment path or the send.
        /// </summary>
        public bool Export(INTMAP_Settings oIntMap,string targetContent , string targetfilename)
        {

            StringBuilder volLineContent = null;
            bool IsTrue = false;
            string sCSPInfoCyptError = string.Empty;
            MailMessage mail = null;
            Attachment att = null;
            PELRORIO_ED_PROCESSOR oED = null;
           

            try
            {
                
              
                IsTrue = false;
                volLineContent = new StringBuilder();
                using SmtpClient mailclient = new SmtpClient();
                mail = new MailMessage();
               
                // Every '~' is removed and the footer follows with no separator: content 'A~B'
                // gives a body of 'AB' immediately followed by the footer sentence.
                volLineContent.Append(targetContent.ToString().Replace("~", ""));
                volLineContent.Append("");
                volLineContent.Append("");
                volLineContent.Append("");
                volLineContent.Append("");
                volLineContent.Append("");
                volLineContent.Append("This is an automated message from the PelroRio Application. Please do not reply.");
               
                // The stored sender password is encrypted. The processor is built from the sender
                // address, that value and the Other context, and Get_Decrypted_Val supplies the
                // plain password for the SMTP credential.
                oED = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address
                                                                                        , oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Password.ToString()
                                                                                        , PelroRioCyptoContext.Other));
                mailclient.Credentials = new System.Net.NetworkCredential(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address, oED.Get_Decrypted_Val());
                mailclient.Host = oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Name;
                // A port value that Convert.ToInt32 cannot convert throws here, which ends in the
                // catch and a false result.
                mailclient.Port = Convert.ToInt32(oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Port);
                mail.From = new MailAddress(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address);
                // MailAddressCollection.Add accepts a comma-separated list, so this one setting
                // can name several recipients.
                mail.To.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_To_Address);
                                                                                   
                // A null or empty CC is skipped.
                if (!string.IsNullOrEmpty(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address))
                {
                    mail.CC.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address);
                }

                mail.IsBodyHtml = false;
                mail.Subject = oIntMap.PelroRio_Email_Settings.Email_Subject;
                mail.Body = volLineContent.ToString();
                // targetfilename is opened as a path only when attachments are enabled; otherwise
                // it is ignored.
                if (oIntMap.PelroRio_Email_Settings.IsAttachement)
                {
                    att = new Attachment(targetfilename);
                    mail.Attachments.Add(att);
                }
              
                mailclient.Send(mail);
                IsTrue = true;
                return IsTrue;
            }
            catch (Exception ex)
            {
             
                IsTrue = false;
                return IsTrue;
            }
            finally
            {
                volLineContent = null;
                // Disposing the message also disposes its attachments, which releases the file
                // opened for the Attachment.
                if (mail != null) mail.Dispose();
            }
                     
        }
        /// <summary>
        /// Behaves like the method of the same name in DB_OrderManagement: it logs each argument,
        /// forwards to PelroRioApp_NotificationService and turns exceptions into an UNSUCCESSFUL
        /// ErrorDetailsDC. This is the variant sendEmail calls.
        /// </summary>
        public DataContract.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string NotifyMessage, string sNotifySubject, string sCCEmailId, bool isAttachment = false, string filePath = "")
        {
            oLogger = logger;
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Inside Notify_ToDealerDeskGroupEmailID..");
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Parameters : I_EntityId : " + I_EntityId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "I_LoginId : " + I_LoginId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sFromEmailId : " + sFromEmailId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sToEmailId : " + sToEmailId);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyMessage : " + NotifyMessage);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sNotifySubject : " + sNotifySubject);
            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "sCCEmailId : " + sCCEmailId);

            DataContract.ErrorDetailsDC errDc = new DataContract.ErrorDetailsDC();
            try
            {
                PelroRioApp_NotificationService objEmailSend = new PelroRioApp_NotificationService();

                return objEmailSend.Notify_ToDealerDeskGroupEmailID(oLogger, I_EntityId, I_LoginId, sFromEmailId, sToEmailId, NotifyMessage, sNotifySubject, sCCEmailId, isAttachment, filePath);
            }
            catch (Exception ex)
            {
                errDc.ErrMsg = "Unable to send email. Error while sending email : " + ex.ToString();
                errDc.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                return errDc;
            }
            finally
            {
            }
        }
        #endregion
    }
    #endregion
}
