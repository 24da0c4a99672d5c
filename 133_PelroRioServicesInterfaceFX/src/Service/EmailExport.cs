/*
 * Sends one plain-text email using the email settings inside INTMAP_Settings. The body is the
 * given content with every tilde removed, followed by a fixed automated-message notice. The file
 * at targetfilename is attached only when the settings ask for it. The SMTP host, port and
 * credentials all come from the same settings. Any exception along the way ends in a false return;
 * true means SmtpClient.Send returned without throwing.
 */
using System;
using System.Net.Mail;
using System.Text;
using PelroRio.SVCLib.Core.Cryptography;
 using PelroRio.Services.InterfaceFX.DataContracts ; 

namespace PelroRio.Services.InterfaceFX.Service
{
     class EmailExport
    {
        /// <summary>
        ///  To email the comfirmations generated
        /// </summary>
         public bool Export(INTMAP_Settings oIntMap , string targetContent, string targetfilename)
         {
             StringBuilder oStringBuilder = null;
             
             bool _Status = false;
             MailMessage oMailMessage = null;
             Attachment data = null;
             string _Decrypted_val = string.Empty ;
             PELRORIO_ED_PROCESSOR ed_processor = null ;
             try
             {

                 _Status = false;
                 oStringBuilder = new StringBuilder();
                 using SmtpClient oSmtpClient = new SmtpClient();
                 oMailMessage = new MailMessage();

                 // A null targetContent throws here, and the catch turns that into a false return.
                 oStringBuilder.Append(targetContent.ToString().Replace("~", ""));
                 oStringBuilder.Append("");
                 oStringBuilder.Append("");
                 oStringBuilder.Append("");
                 oStringBuilder.Append("");
                 oStringBuilder.Append("");
                 oStringBuilder.Append("This is an automated message from the PelroRio Application. Please do not reply.");

                // The stored sender password is decrypted using the sender address and the Other (GMAIL)
                // crypto context as the key pair; the plain value is only passed to the
                // credential.
                ed_processor = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address,
                                                                                         oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Password.ToString(),
                                                                                         PelroRioCyptoContext.Other));
                             

                                oSmtpClient.Credentials = new System.Net.NetworkCredential(
                                                                                         oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address,
                                                                                         ed_processor.Get_Decrypted_Val()
                                                                              );


                               oSmtpClient.Host = oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Name;
                               // The port is converted at send time; a value that does not convert
                               // to an int throws, and the method returns false.
                               oSmtpClient.Port = Convert.ToInt32(oIntMap.PelroRio_Email_Settings.Outgoing_Mail_Server_Port);

                 oMailMessage.From = new MailAddress(oIntMap.PelroRio_Email_Settings.Default_Mail_Sender_Address);
                 // MailAddressCollection.Add accepts a comma-separated list, so one setting can
                 // name several recipients; the CC line below works the same way.
                 oMailMessage.To.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_To_Address);

                 // A null or empty CC is skipped.
                 if (!string.IsNullOrEmpty(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address))
                 {
                     oMailMessage.CC.Add(oIntMap.PelroRio_Email_Settings.Default_Mail_Cc_Address); 
                 }

                 oMailMessage.IsBodyHtml = false;


                 oMailMessage.Subject = oIntMap.PelroRio_Email_Settings.Email_Subject;
            
                 oMailMessage.Body = oStringBuilder.ToString();

                // Attachment reads the file from targetfilename; if the file is missing, the
                // exception ends in false.
                if (oIntMap.PelroRio_Email_Settings.IsAttachement)
                 {
                     data = new Attachment(targetfilename);
                     oMailMessage.Attachments.Add(data);
                 
                }
             // Send blocks until the server accepts the message or the call fails.
             oSmtpClient.Send(oMailMessage);
                 
               
           _Status = true;

            }
             catch(System.Exception)
             {
                 _Status = false;
             }
             finally
             {
                 oStringBuilder = null;
                 // The SmtpClient is released by its using declaration when the try block ends;
                 // disposing the message here also disposes any attachment and frees its file
                 // handle.
                 if (oMailMessage != null) oMailMessage.Dispose();
             }

            return _Status;
        }
        
 
    }
}
