using System;
using System.Net.Mail;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.Interface_EQC.Service
{
    /// <summary>
    /// The E-MAIL export channel of the EQC driver: the generated message goes by SMTP as the mail's body (with the
    /// file attached where the mapping's e-mail settings ask for it), as the FX driver's export sends it.
    /// </summary>
    class EmailExport
    {
        /// <summary>True once the mail is sent; any failure (no server, bad port, missing file) gives false.</summary>
        public bool Export(INTMAP_Settings oIntMap, string targetContent, string targetfilename)
        {
            try
            {
                PelroRio_Email_Settings settings = oIntMap.PelroRio_Email_Settings;
                using SmtpClient client = new SmtpClient(settings.Outgoing_Mail_Server_Name, Convert.ToInt32(settings.Outgoing_Mail_Server_Port));
                // The sender's stored password is decrypted with the sender's address as the key.
                client.Credentials = new System.Net.NetworkCredential(settings.Default_Mail_Sender_Address, new PELRORIO_ED_PROCESSOR(
                    PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(settings.Default_Mail_Sender_Address, settings.Default_Mail_Sender_Password, PelroRioCyptoContext.Other)).Get_Decrypted_Val());
                using MailMessage mail = new MailMessage(settings.Default_Mail_Sender_Address, settings.Default_Mail_To_Address);
                if (!string.IsNullOrEmpty(settings.Default_Mail_Cc_Address))
                {
                    mail.CC.Add(settings.Default_Mail_Cc_Address);
                }
                mail.Subject = settings.Email_Subject;
                mail.Body = targetContent.Replace("~", "") + "This is an automated message from the PelroRio Application. Please do not reply.";
                if (settings.IsAttachement)
                {
                    mail.Attachments.Add(new Attachment(targetfilename));
                }
                client.Send(mail);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
