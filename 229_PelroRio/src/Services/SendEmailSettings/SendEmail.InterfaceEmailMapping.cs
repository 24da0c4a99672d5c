/*
 * Prepares attachment files and sends notification e-mails for interface events.
 * GetFileClientNotification writes an attachment's bytes to a temporary file and returns a
 * destination path. That path holds either a plain copy or a password-protected version made by a
 * per-format helper, depending on configuration. SendEmailForInterfaceS reads the first matching
 * e-mail setting row and fills a MonitorTableParameter with server, sender and template details
 * before handing it to InitializeSMTPObject. It then adds caller-supplied or stored attachments,
 * resolves To/CC/BCC groups into validated addresses, sends through SendActualEmailForInterface
 * and records the outcome with InsertIntoMonitor_ForDocgen.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Text;
using System.IO;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using System.Data.SqlClient;
using System.Threading;

// Namespace
namespace PelroRio.Services.SendEmailSettings
{
///<summary>
///<tocexclude>
/// This class Create the Email functionality which is accessible by other
/// classes. It is fetching SMTP Server details like SMTP Server Name/IP , port No,
/// From Email Id etc. from Pelrorio_EmailSettings tbles. It is also fetching To/CC/BCC
/// email list from Pelrorio_email_list table.
/// </tocexclude>
///</summary>
public partial class SendEmail : ISendEmailSetting
{
     #region Protected/Private Methods
        /// <summary>
        /// Writes the raw attachment bytes to a uniquely named temporary source file, then produces
        /// the file to send: either a plain copy or, when password protection is configured and a
        /// license file exists, the output of a per-format protection helper. Returns the
        /// destination path. The temporary source file is deleted in the finally block on every
        /// exit, including exceptions, so only the destination can survive. fileBytes,
        /// fileExtension and FileName are dereferenced without null checks, so callers must supply
        /// them.
        /// </summary>
        private string GetFileClientNotification(string ens_id,
                                                 string FileName,
                                                 byte[] fileBytes,
                                                 string fileExtension,
                                                 int entityId,
                                                 string primaryTransNo,
                                                 string secondaryTransNo,
                                                 string tertiaryTransNo,
                                                 SendEmailSetting_DB objDB,
                                                 string eventCode = "",
                                                 string transactionType = "",
                                                 string productCode = "")
        {
            Logit.LogInformationMessage("START GetFilePathPath");

            // This literal is overwritten by the DOCGEN_TEMP_PATH_Attachment config value at the
            // start of the try block, before any path is built from it.
            string tempFilePath = @"C:\temp";
            bool isPasswordProtectedAttachment = false;

            string file_ = "";
            string tempSourceFile = "";
            string tempDestinationfile = "";
            string sEmail_EnablePasswordProtectedAttachment = "";
            string asposeLicenseFilePath = "";
            try
            {
                // Both settings are read with entity 0 rather than the entityId argument, so the
                // protection switch and the temp folder apply to all entities alike.
                sEmail_EnablePasswordProtectedAttachment = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Email_EnablePasswordProtectedAttachment", 0, "");
                tempFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH_Attachment", 0, "");

                // ToUpper makes the check case-insensitive, so "yes", "Y" or "YES" turn protection
                // on; any other value, including empty, leaves it off.
                if ((sEmail_EnablePasswordProtectedAttachment.ToUpper() == "YES") || (sEmail_EnablePasswordProtectedAttachment.ToUpper() == "Y"))
                {
                    isPasswordProtectedAttachment = true;
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=Y");
                }

                // Dots are stripped so that ".pdf" and "pdf" both become "pdf"; the bare form goes
                // into the source file name and, upper-cased, becomes the switch key below.
                fileExtension = fileExtension.Replace(".", "");
                // The source name is the temp folder plus "PN", a GUID without dashes and a time
                // stamp, so concurrent calls write to different files. The parts are joined with a
                // literal backslash, so the configured folder is expected without a trailing one.
                tempSourceFile = tempFilePath + @"\PN" + Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("ddmmyyyHHmmssfff") + '.' + fileExtension;
                // The destination keeps the caller's file name and inserts the secondary
                // transaction number and a time stamp: FileName "report.pdf" with secondaryTransNo
                // "T1" gives tempFilePath\report_T1_<HHmmssfffyyyyddMM>.pdf. Its extension comes
                // from FileName, not from fileExtension, so the two may differ.
                tempDestinationfile = tempFilePath + @"\" + System.IO.Path.GetFileNameWithoutExtension(FileName) + "_"
                    + secondaryTransNo + '_' + DateTime.Now.ToString("HHmmssfffyyyyddMM") + System.IO.Path.GetExtension(FileName);

                Logit.LogInformationMessage("tempDestinationFile: " + tempDestinationfile);
                Logit.LogInformationMessage("tempSourceFile: " + tempSourceFile);

                // File.OpenWrite creates the file or opens an existing one without truncating it.
                // The using block closes the handle before the helpers or File.Copy open the same
                // path.
                using (Stream file = File.OpenWrite(tempSourceFile))
                {
                    file.Write(fileBytes, 0, fileBytes.Length);
                    // file_ records the written source path and is passed to every protection
                    // helper alongside tempSourceFile.
                    file_ = tempSourceFile;
                }

                // Blocks the calling thread for one second after the stream is closed and before
                // the file is processed further; every call pays this delay, whether or not
                // protection is on.
                Thread.Sleep(1000);

                // The license path comes from the INI reader's DocGen section, not from the entity
                // config, and is read even when protection is off.
                asposeLicenseFilePath = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");

                if (isPasswordProtectedAttachment == true)
                {
                    #region "Password Protection using Aspose"
                    // When the license file is missing, only an error is logged. Nothing is
                    // written to the destination in this case, yet the destination path is still
                    // returned at the end.
                    if (!System.IO.File.Exists(asposeLicenseFilePath))
                    {
                        Logit.LogErrorMessage("nonbond lic file not found " + asposeLicenseFilePath);
                    }
                    else
                    {
                        #region Repeat of #region "Password Protection using Aspose"

                        // Dispatches on the trimmed, upper-cased extension. Any extension not
                        // listed matches no case, so with protection on this method writes nothing
                        // to the destination for it.
                        switch (fileExtension.ToUpper().Trim())
                        {
                            // The PDF and Word helpers receive the destination by value, so the
                            // path returned is the one built above.
                            case "PDF":
                                //making specified pdf password protected
                                ApplyPasswordToPdf(objDB, tempSourceFile, tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, file_, eventCode, transactionType, productCode);
                                break;
                            case "DOCX":
                            case "DOC":
                                //making word document password protected
                                ProtectWordWithPassword(objDB, tempSourceFile, tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, file_, eventCode, transactionType, productCode);
                                break;
                            case "PNG":
                                // The PNG, MSG/EML, XPS and JPEG/JPG helpers also receive the
                                // original bytes. The last three take the destination by ref and
                                // may replace it with the path they actually wrote, which is then
                                // returned.
                                ApplyPasswordToPNG(objDB, tempSourceFile, tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, fileBytes, file_, eventCode, transactionType, productCode);
                                break;
                            case "MSG":
                            case "EML":
                                //Apply Password to .MSG/.EML
                                ApplyPasswordToMSG(objDB, tempSourceFile, ref tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, fileBytes, file_, eventCode, transactionType, productCode);
                                break;
                            case "XPS":
                                ApplyPasswordToXPS(objDB, tempSourceFile, ref tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, fileBytes, file_, eventCode, transactionType, productCode);
                                break;
                            case "JPEG":
                            case "JPG":
                                // password protecting JPG
                                ApplyPasswordToJPG(objDB, tempSourceFile, ref tempDestinationfile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                    asposeLicenseFilePath, fileBytes, file_, eventCode, transactionType, productCode);
                                break;
                        }
                        #endregion Repeat of #region "Password Protection using Aspose"

                    }
                    #endregion Password Protection using Aspose
                }
                else
                {
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=N");
                    // Without protection the source is copied unchanged; the overwrite flag
                    // replaces any file already at the destination name.
                    System.IO.File.Copy(tempSourceFile, tempDestinationfile, true);
                }

                // The return value is fixed before the finally block deletes the source file.
                return tempDestinationfile;
            }
            catch (Exception ex)
            {
                // The exception propagates to the caller after the finally block has removed the
                // source file; nothing is logged here.
                throw ex;
            }
            finally
            {
                // Cleanup runs on success and failure alike. The existence check covers an
                // exception raised before any path was built, when tempSourceFile is still empty.
                if (File.Exists(tempSourceFile))
                    File.Delete(tempSourceFile);
            }
        }

         #endregion Protected/Private Methods

        #region Interface Methods

        #region Send Email (Interfaces)
        // TFS#27922
        ///<summary>
        ///<tocexclude>
        /// This functions sends email to all email identifier received . This all email identifier email addresses
        /// are registered through pelrorio_emailsetting config table,data will insert into Pelrorio_Email_Monitor_log and
        /// sending email for interface LIVE_RATES and DLR only.
        /// </tocexclude>
        ///</summary>
        private bool SendEmailForInterfaceS(string EmailSettingName
                                       ,string EmailAlertName
                                       , string _Deal_No
                                       , DealType _Dealtype
                                       ,string _dealSubType
                                       , DataType _DataType
                                       , ProductType _ProductType
                                       , long Entity_ID
                                       , string AttachmentFullPath
                                       , string Email_Limit_Counter
                                       , string Email_Limited_Log
                                       , bool UseStandardReferanceNo
                                       , bool UseEmailQTable
                                       , string EmailSubject
                                       , string EmailBody
                                       )
        {
            // Returns false when no setting row matches, when any attachment event has no stored
            // file, or when an exception is thrown. In every other path the return value is the
            // result of the monitor-table insert, so true means a log row was written, not
            // necessarily that the mail went out.
            DataTable dtGetIniSetting = null;
            MonitorTableParameter objTable = null;
            // heatMapAttachment is never assigned, so it reaches SendActualEmailForInterface as
            // null; attachment is reused for each file added.
            System.Net.Mail.Attachment attachment, heatMapAttachment = null;
            SendEmailSetting_DB objDB;
            try
            {
                string userPassword = string.Empty;
                string email_identifier = string.Empty;
                string TOEmailAdd = string.Empty;
                string CCEmailAdd = string.Empty;
                string BCCEmailAdd = string.Empty;
                string DealType = string.Empty;
                string ProductCode = string.Empty;
                StringBuilder strSubject = new StringBuilder();
                StringBuilder strBody = new StringBuilder();

                objTable = new MonitorTableParameter();
                string strTempDirPath = System.IO.Path.GetTempPath();
                // The client is created with defaults here and configured later by
                // InitializeSMTPObject from the settings row.
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                System.Net.Mail.MailMessage mail;

                // Handed to InitializeSMTPObject. If it later holds text ending in a comma, that
                // text, minus the comma, becomes the monitor row's failure reason.
                StringBuilder emailFailureReason = new StringBuilder();
                // Email_Show_Limited_Log is an instance member. Here "n" or "N" enables detailed
                // logging, while the recipient loops below compare against uppercase "N" only.
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("Function SendEmailForInterfaceS starts on " + System.DateTime.Now.ToString() + " Alert name : " + EmailAlertName + " Deal Type: " + _Dealtype + ", Deal No: " + _Deal_No);
                }

                dtGetIniSetting = new DataTable("ReadEmailSettings");
                DataTable dtEmail = new DataTable("ReadEmailID");

                string sEmail_EnablePasswordProtectedAttachment = string.Empty;
                string sPasswordProtectedAttachmentDownloadPath = string.Empty;

                // One DB helper serves the setting lookup, the customer PAN and group queries; it
                // is replaced by a fresh instance only in the stored-attachment branch.
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                // Only the first returned row supplies sender, server, template and group settings
                // for the rest of the method.
                dtGetIniSetting = objDB.GetEmailSettingsForEmailAlertName(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Entity_ID, "", "");
                // With no matching setting the method returns false before any monitor row is
                // written, so this case leaves no record in the monitor table.
                if (dtGetIniSetting.Rows.Count == 0)
                {
                    Logit.LogInformationMessage("SendEmailForInterfaceS : Email setting/mapping not found for deal number  " + _Deal_No + " and email alert name " + EmailAlertName + " and deal type " + _Dealtype.ToString() + " Please map event,Email not send.");
                    objTable.Email_Limit_Counter = 0; //TFS 27922
                    return false;
                }

                string email_ID = string.Empty;
                // The entity id from the setting row drives the per-entity config reads and the
                // group mapping below. The Entity_ID argument goes only to the settings query and
                // to attachment generation.
                objTable.Entity_id = Convert.ToInt64(dtGetIniSetting.Rows[0]["entity_id"].ToString());

                Logit.LogInformationMessage("EmailAlertName : " + EmailAlertName + " ,entity_id : " + objTable.Entity_id.ToString());

                // UseEmailDefaultCredential is an instance field, so the value read for this
                // entity stays on the object after the call; the network-credential value is held
                // in a local and only logged here.
                UseEmailDefaultCredential = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEmailDefaultCredential", objTable.Entity_id, "");
                Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);
                string UseEmailNetworkCredential = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEmailNetworkCredential", objTable.Entity_id, "");
                Logit.LogInformationMessage("Config value UseEmailNetworkCredential : " + UseEmailNetworkCredential);

                if ((dtGetIniSetting.Rows.Count > 0))
                {

                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("SendEmailForInterfaceS : Email setting found " + dtGetIniSetting.Rows.Count.ToString());
                    }


                    mail = new System.Net.Mail.MailMessage();
                    // Formatting the time as text and parsing it back drops milliseconds:
                    // 14:05:07.123 becomes "... 02:05:07 PM" and then 14:05:07. The parse uses the
                    // current culture, which must be able to read the month abbreviation. Every
                    // later refresh of ED_Date repeats this pattern.
                    objTable.ED_Date = System.Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                    // The setting name from the row keys the group-mapping query later, while
                    // Ed_Email_Setting_ID keeps the caller's setting name.
                    objTable.ED_EmailSettingName = dtGetIniSetting.Rows[0]["SettingName"].ToString();
                    objTable.ED_SMTPSeverName = dtGetIniSetting.Rows[0]["SMTPSeverName"].ToString();
                    // Convert.ToInt32 throws on a non-numeric port, and the outer catch turns that
                    // into a false return.
                    objTable.ED_SMTPPortNo = System.Convert.ToInt32(dtGetIniSetting.Rows[0]["SMTPPortNo"]);
                    objTable.ED_SenderName = dtGetIniSetting.Rows[0]["SenderName"].ToString();
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("SendEmailForInterfaceS : SenderName : " + objTable.ED_SenderName.ToString().Trim());

                    }
                    objTable.ED_SenderEmail = dtGetIniSetting.Rows[0]["SenderEmail"].ToString();

                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("Sender email " + objTable.ED_SenderEmail);
                    }
                    objTable.Ed_ProductCode = _ProductType.ToString();
                    objTable.Ed_DealType = _Dealtype.ToString();
                    objTable.Ed_DealSubtype = EmailAlertName.ToString();
                    objTable.Ed_ProductCode = _ProductType.ToString();
                    objTable.ED_DealNo = _Deal_No;
                    objTable.ED_DataType = _DataType.ToString();
                    objTable.Ed_Email_Setting_ID = EmailSettingName.ToString();
                    // The alert name from the row, not the argument, is what the RFQ checks and
                    // the group mapping below compare; Ed_DealSubtype keeps the argument.
                    objTable.ED_EmailAlertName = dtGetIniSetting.Rows[0]["EmailAlertName"].ToString();
                    objTable.ED_EmailGroupTo = dtGetIniSetting.Rows[0]["EmailGroupTO"].ToString();
                    objTable.ED_EmailGroupCC = dtGetIniSetting.Rows[0]["EmailGroupCC"].ToString();
                    objTable.ED_EmailGroupBCC = dtGetIniSetting.Rows[0]["EmailGroupBCC"].ToString();
                    // These flags are true only for an exact uppercase "Y"; "y", "YES" or empty
                    // all give false.
                    objTable.ED_UserAuthentication = (dtGetIniSetting.Rows[0]["UserAuthentication"].ToString() == "Y") ? true : false;
                    Logit.LogInformationMessage("ED_UserAuthentication " + objTable.ED_UserAuthentication.ToString());
                    objTable.ED_IsSSL = (dtGetIniSetting.Rows[0]["IsSSL"].ToString() == "Y") ? true : false;
                    objTable.ED_TS_ID = "";
                    objTable.ED_Template_ID = dtGetIniSetting.Rows[0]["template_id"].ToString();
                    objTable.ED_EmailTemplatePath = dtGetIniSetting.Rows[0]["TemplateFullPath"].ToString();
                    // The subject comes from the caller's argument rather than from the template
                    // configured in the setting row.
                    objTable.ED_Subject = EmailSubject;
                    Logit.LogInformationMessage("Email subject : " + objTable.ED_Subject);

                    // Interface sends carry no notification id, so Ens_ID is fixed to "0" and the
                    // misc fields are blank.
                    objTable.Ens_ID = "0";
                    objTable.Ens_Misc1 = "";
                    objTable.Ens_Misc2 = "";
                    int Email_Limit_Counter_ = (0);
                    // A non-numeric or empty counter leaves 0, so "3" gives 3 and "abc" gives 0.
                    // The success and no-recipient paths reset it to 0 before the monitor insert,
                    // while the send-failure path keeps the parsed value.
                    int.TryParse(Email_Limit_Counter, out Email_Limit_Counter_);
                    objTable.Email_Limit_Counter = Email_Limit_Counter_; //TFS 27922
                    // The stored password text is passed to GetUserEncryptedPassword together with
                    // the SMTP server name. If the stored text is not valid Base64,
                    // Convert.FromBase64String throws and the outer catch returns false.
                    email_ID = dtGetIniSetting.Rows[0]["UserPAssword"].ToString(); 
                    byte[] base64EncodedBytes = System.Convert.FromBase64String(dtGetIniSetting.Rows[0]["UserPAssword"].ToString());
                    userPassword = GetUserEncryptedPassword(objTable.ED_SMTPSeverName.ToString().Trim(), email_ID);
                    // The recovered password is kept in the non-public field for SMTP setup, while
                    // ED_UserPAssword holds only a mask or empty text.
                    objTable.ED_UserPAsswordNonPublic = userPassword;
                    if (userPassword == "")
                    {
                        objTable.ED_UserPAssword = "";

                        if (Email_Show_Limited_Log.ToUpper() == "N")
                        {
                            Logit.LogErrorMessage("SendEmailForInterfaceS : User password not decrypted, please check email setup screen for user password.");
                        }
                    }
                    else
                    {
                        objTable.ED_UserPAssword = "*******";
                    }
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("SendEmailForInterfaceS : User password decrypted successfully to send email ");
                    }

                    // smtp is passed by ref together with the settings object, so every ED_ field
                    // above is filled before this call.
                    InitializeSMTPObject(ref smtp, objTable, emailFailureReason);
                    // Instance field, so the alert name stays on the object after this call
                    // returns.
                    TempEmailAlterName = EmailAlertName;

                    
                    Logit.LogInformationMessage("Template tag reading logic starts.... ");

                    string EmailBodyContent= "";
                    // Only the body passes through GetHtmlForWSD; the subject is used unchanged.
                    EmailBodyContent = GetHtmlForWSD(EmailBody);
                    strBody.Append(EmailBodyContent);
                    strSubject.Append(EmailSubject);
                    // Placeholder texts are used only when both subject and body are empty, and
                    // then IsBodyHtml keeps its default of false. If only one is empty, the other
                    // is still sent and the empty one stays empty.
                    if ((strSubject.ToString() == "" && strBody.ToString() == ""))
                    {
                        mail.Subject = "Email subject is not define.";
                        mail.Body = "Email body is not define.";
                        objTable.ED_EmailSubject = "Email subhect is not define.";
                        objTable.ED_EmailBody = "Email body is not define.";
                    }
                    else
                    {
                        objTable.ED_EmailSubject = strSubject.ToString();
                        // The monitor copy of the body gets newlines turned into <br/>, but
                        // mail.Body does not. The subject gets the replacement in the mail and not
                        // in the monitor copy.
                        objTable.ED_EmailBody = strBody.ToString().Replace("\n", "<br/>");
                        mail.Subject = strSubject.ToString().Replace("\n", "<br/>"); ;
                        Logit.LogInformationMessage("email subject : " + strSubject.ToString());
                        mail.IsBodyHtml = true;
                        mail.Body = strBody.ToString();
                    }

                    DataTable dtAttachment = new DataTable("dtAttachment");
                    // Never assigned after this, so the send step always receives an empty
                    // attachment path here.
                    string attachmentFilePath = "";
                    // Attachments are processed only when IsAttach is "Y" after trimming and
                    // upper-casing; otherwise the monitor attachment list is cleared.
                    if (dtGetIniSetting.Rows[0]["IsAttach"].ToString().Trim().ToUpper() == "Y")
                    {
                        Logit.LogInformationMessage("attachment start");

                        if (AttachmentFullPath != "")
                        {
                            // Caller paths are separated by '|'. For "a.pdf|b.pdf" with only a.pdf
                            // on disk, one attachment is added and ED_EmailFileAttachment becomes
                            // "a.pdf|", keeping a trailing separator.
                            string[] stringSeparators = AttachmentFullPath.Split(Convert.ToChar("|"));
                            for (int i = 0; i < stringSeparators.Length; i++)
                            {
                                if (File.Exists(stringSeparators[i]))
                                {
                                    // System.Net.Mail.Attachment reads the file from this path, so
                                    // it must still exist when the mail is sent.
                                    attachment = new System.Net.Mail.Attachment(stringSeparators[i]);
                                    mail.Attachments.Add(attachment);
                                    objTable.ED_EmailFileAttachment = objTable.ED_EmailFileAttachment + stringSeparators[i] + "|";
                                }
                                else
                                {
                                    Logit.LogErrorMessage("Termsheet attachment path not found: " + stringSeparators[i]);
                                    // A missing file is skipped. Later paths in the loop are
                                    // still added, and the mail is still sent.
                                }
                            }
                            stringSeparators = null;
                        }
                        else
                        {
                            // With no caller path, each attachment event linked to the deal and
                            // alert is looked up, its stored bytes are turned into a file by
                            // GetAttachmentFilePath, and that file is attached.
                            DataTable dtAttachmentPath = new DataTable("dtAttachment");
                            DataTable dtAttachment_1 = new DataTable("dtAttachment");
                            string generatedFilePath = string.Empty;
                            string pan = string.Empty;
                            Logit.LogInformationMessage("attachment flag : " + dtGetIniSetting.Rows[0]["IsAttach"].ToString());
                            objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                            DataTable dtAttached = new DataTable("dtAttachmentEventFromEmailEvents");

                            dtAttached = objDB.GetAttachmentEventsFromEmailEvent(_Deal_No, EmailAlertName, "");
                            if (dtAttached.Rows.Count > 0)
                            {
                                Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttached.Rows.Count.ToString());
                                for (int i = 0; i < dtAttached.Rows.Count; i++)
                                {
                                    // Only the first row of each lookup is used. Casting
                                    // GeneratedFileBytes to byte[] throws if the column is DBNull,
                                    // which ends in the outer catch.
                                    dtAttachment = objDB.GetAttachmentFileByte_termsheet(_Deal_No, dtAttached.Rows[i]["Data_Value"].ToString(), EmailAlertName);
                                    if (dtAttachment.Rows.Count > 0)
                                    {
                                        // The returned path is checked on disk before attaching,
                                        // so an empty or missing result is logged and skipped
                                        // rather than stopping the send.
                                        generatedFilePath = GetAttachmentFilePath((byte[])dtAttachment.Rows[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment.Rows[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment.Rows[0]["Document_Output_Path"].ToString());
                                        if (File.Exists(generatedFilePath))
                                        {
                                            attachment = new System.Net.Mail.Attachment(generatedFilePath);
                                            mail.Attachments.Add(attachment);
                                            Logit.LogInformationMessage("Attachment file added in mail object " + i.ToString() + " = " + generatedFilePath);
                                            objTable.ED_EmailFileAttachment = objTable.ED_EmailFileAttachment + generatedFilePath + "|";
                                        }
                                        else
                                        {
                                            Logit.LogErrorMessage("Termsheet attachment path not found: " + generatedFilePath);
                                            // As in the caller-path branch, a missing generated
                                            // file is skipped.
                                        }
                                    }
                                    else
                                    {
                                        // One event without stored bytes stops the whole send with
                                        // false and writes no monitor row, even if earlier files
                                        // were already attached.
                                        objTable.ED_EmailFileAttachment = "";
                                        Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttached.Rows[i]["Data_Value"].ToString() + " Email will not send.");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // With no attachment events, a monitor row with status N and
                                // reason "Email attachment not found." is written. The return
                                // value is that insert's result, so this path can return true
                                // without any mail being sent.
                                Logit.LogErrorMessage("Attachment binary file not present in table , email will not sende for event : " + EmailAlertName);
                                dtAttachment = null;
                                dtAttached = null;

                                objTable.ED_EmailStatus = System.Convert.ToChar('N');
                                objTable.Ed_data_type = "";
                                objTable.ED_EmailFileAttachment = "";
                                objTable.ED_Date = System.Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                objTable.ED_EmailStatus = System.Convert.ToChar('N');
                                objTable.ED_FailureReasons = "Email attachment not found.";
                                objTable.Email_Limit_Counter = 0; //TFS 27922
                                bool b = InsertIntoMonitor_ForDocgen(objTable);
                                if (b == true)
                                    return true;
                                else
                                    return false;
                            }
                        }
                        Logit.LogInformationMessage("attachment ends");
                    }
                    else
                    {
                        objTable.ED_EmailFileAttachment = "";
                    }

                    // Group names and stored addresses are both comma-separated;
                    // RemoveEmptyEntries drops the empty pieces left by doubled or trailing
                    // commas.
                    char[] charSeparators = new char[] { ',' };
                    string toAdd = string.Empty;
                    string ccAdd = string.Empty;
                    string bccAdd = string.Empty;
                    objTable.ED_FailureReasons = "";


                    // The customer PAN is looked up once from the deal number and type and reused
                    // for every group query.
                    string CustomerPan = objDB.GetCustomerPanUsingDealOrderID(_Deal_No, _Dealtype);
                    DataTable DTEmailGroup = new DataTable("dtCustomerEmailGroup");
                    DataTable dtEmailGroupMapping = new DataTable("EmailGroupMapping");
                    // The mapping decides which groups feed To, CC and BCC, keyed by the setting
                    // name, alert name, template id and entity id taken from the first setting
                    // row.
                    dtEmailGroupMapping = objDB.GetEmailGroupMapping(objTable.ED_EmailSettingName, objTable.ED_EmailAlertName, objTable.ED_Template_ID, objTable.Entity_id.ToString());
                    DataTable dtid = new DataTable("dtToCCBccPosition");
                    StringBuilder email_ids = new StringBuilder();




                    // The loop runs once per setting row, but each pass reads row 0 of the mapping
                    // and uses k only in log text.
                    for (int k = 0; k < dtGetIniSetting.Rows.Count; k++)
                    {
                        if (dtEmailGroupMapping.Rows.Count > 0)
                        {
                            string[] id = null;

                            #region To Email Mapping
                            // Each mapping entry lists group names; every name is trimmed,
                            // upper-cased and resolved to address rows.
                            string[] TOemails = dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                            if (TOemails.Length != 0)
                            {
                                for (short i = 0; i < TOemails.Length; i++)
                                {

                                    // For the two RFQ report alerts the To lookup passes the
                                    // customer PAN and an empty entity id. For every other alert
                                    // it passes an empty PAN and the entity id.
                                    if (objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELI" || objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELIDD")
                                    { DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, (TOemails[i].ToString().Trim()).ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, ""); }
                                    else
                                    { DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan("", TOemails[i].ToString().Trim().ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, objTable.Entity_id.ToString()); }

                                    // A group with no address rows is logged and skipped. The send
                                    // only fails for lack of recipients if To, CC and BCC all end
                                    // up empty.
                                    if (DTEmailGroup.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < DTEmailGroup.Rows.Count; j++)
                                        {
                                            // A single Email_id cell may hold several addresses.
                                            // Each is trimmed and checked with IsValidEmail, and
                                            // invalid ones are logged and skipped rather than
                                            // failing the send.
                                            id = DTEmailGroup.Rows[j]["Email_id"].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                                            if (id.Length != 0)
                                            {
                                                for (int split = 0; split < id.Length; split++)
                                                {
                                                    if (IsValidEmail(id[split].ToString().Trim()))
                                                    {
                                                        mail.To.Add(id[split].ToString().Trim());
                                                        email_ids.Append(id[split].ToString().Trim() + ",");

                                                        if (Email_Show_Limited_Log == "N")
                                                        {
                                                            Logit.LogInformationMessage(" To email ids added in mail object: " + id[split].ToString().Trim());
                                                        }
                                                    }
                                                    else
                                                    { Logit.LogInformationMessage("1No valid TO email id found for email identifier " + TOemails[i].ToString()); }

                                                }
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("To email id not found for selected type.");
                                            }

                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("2No valid TO email id found for email identifier " + TOemails[i].ToString());
                                    }
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("TO : No valid email identifier found/mapped for " + dtGetIniSetting.Rows[k]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
                            }
                            if (email_ids.Length > 0)
                            {
                                if (email_ids.ToString().EndsWith(","))
                                {
                                    objTable.ED_EmailIDTO = email_ids.ToString().Substring(0, email_ids.ToString().LastIndexOf(","));
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("No valid email id collection found for To ");
                            }

                            // Cleared so that CC addresses are not added to the To text.
                            email_ids = new StringBuilder();
                            #endregion TO

                            #region CC Email Mapping
                            id = null;
                            char[] CCchSeparators = new char[] { ',' };
                            string[] CCemails = dtEmailGroupMapping.Rows[0]["EmailGroupCC"].ToString().Split(CCchSeparators, StringSplitOptions.RemoveEmptyEntries);
                            if (CCemails.Length != 0)
                            {
                                for (short i = 0; i < CCemails.Length; i++)
                                {

                                    // Unlike To, both CC branches pass the customer PAN and the
                                    // entity id; results go to mail.CC and ED_EmailIDCC.
                                    if (objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELI" || objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELIDD")
                                    { DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, (CCemails[i].ToString().Trim()).ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, objTable.Entity_id.ToString()); }
                                    else
                                    { DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, CCemails[i].ToString().Trim().ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, objTable.Entity_id.ToString()); }

                                    if (DTEmailGroup.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < DTEmailGroup.Rows.Count; j++)
                                        {
                                            id = DTEmailGroup.Rows[j]["Email_id"].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                                            if (id.Length != 0)
                                            {
                                                for (int split = 0; split < id.Length; split++)
                                                {
                                                    if (IsValidEmail(id[split].ToString().Trim()))
                                                    {
                                                        mail.CC.Add(id[split].ToString().Trim());
                                                        email_ids.Append(id[split].ToString().Trim() + ",");


                                                        if (Email_Show_Limited_Log == "N")
                                                        {
                                                            Logit.LogInformationMessage(" CC email ids added in mail object: " + id[split].ToString().Trim());
                                                        }
                                                    }
                                                    else
                                                    { Logit.LogInformationMessage("1No valid CC email id found for email identifier " + CCemails[i].ToString()); }



                                                }
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("CC email id not found for selected type.");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("2No valid CC email id found for email identifier " + CCemails[i].ToString());
                                    }
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("CC: No valid email identifier found/mapped for " + dtGetIniSetting.Rows[k]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupCC"].ToString());
                            }
                            if (email_ids.Length > 0)
                            {
                                if (email_ids.ToString().EndsWith(","))
                                {
                                    objTable.ED_EmailIDCC = email_ids.ToString().Substring(0, email_ids.ToString().LastIndexOf(","));
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("No valid email id collection found for CC ");
                            }

                            #endregion CC

                            #region BCC Email Mapping
                            // Cleared again so the BCC text starts empty; BCC follows the same
                            // steps as CC.
                            email_ids = new StringBuilder();
                            id = null;
                            char[] BCCchSeparators = new char[] { ',' };
                            string[] BCCemails = dtEmailGroupMapping.Rows[0]["EmailGroupBCC"].ToString().Split(BCCchSeparators, StringSplitOptions.RemoveEmptyEntries);
                            if (BCCemails.Length != 0)
                            {
                                for (short i = 0; i < BCCemails.Length; i++)
                                {
                                    if (objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELI" || objTable.ED_EmailAlertName.Trim().ToUpper() == "RFQ_REPORT_ELIDD")
                                    {
                                        // Both branches pass identical arguments, so BCC
                                        // resolution is the same for every alert name.
                                        DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, BCCemails[i].ToString().Trim().ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, objTable.Entity_id.ToString());

                                    }
                                    else
                                    {
                                        DTEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, BCCemails[i].ToString().Trim().ToUpper(), _Deal_No, objTable.Ed_DealType, objTable.ED_EmailAlertName, objTable.Entity_id.ToString());

                                    }
                                    if (DTEmailGroup.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < DTEmailGroup.Rows.Count; j++)
                                        {
                                            id = DTEmailGroup.Rows[j]["Email_id"].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                                            if (id.Length != 0)
                                            {
                                                for (int split = 0; split < id.Length; split++)
                                                {
                                                    if (IsValidEmail(id[split].ToString().Trim()))
                                                    {
                                                        mail.Bcc.Add(id[split].ToString().Trim());
                                                        email_ids.Append(id[split].ToString().Trim() + ",");

                                                        if (Email_Show_Limited_Log == "N")
                                                        {
                                                            Logit.LogInformationMessage(" BCC email ids added in mail object: " + id[split].ToString().Trim().Trim());
                                                        }
                                                    }
                                                    else
                                                    { Logit.LogInformationMessage("3No valid BCC email id found for email identifier " + BCCemails[i].ToString()); }
                                                }
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("BCC email id not found for selected type.");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("2No valid BCC email id found for email identifier " + BCCemails[i].ToString());
                                    }
                                }

                            }
                            else
                            {
                                Logit.LogInformationMessage("BCC : No valid email identifier found/mapped for " + dtGetIniSetting.Rows[k]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupBCC"].ToString());
                            }
                            if (email_ids.Length > 0)
                            {
                                if (email_ids.ToString().EndsWith(","))
                                {
                                    objTable.ED_EmailIDBCC = email_ids.ToString().Substring(0, email_ids.ToString().LastIndexOf(","));
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("No valid email id collection found for BCC ");
                            }
                            #endregion BCC
                            email_ids = new StringBuilder();
                            id = null;
                        }
                        else
                        {
                            Logit.LogInformationMessage("No valid email identifier found or mapped for ToO/CC/BCC for " + dtGetIniSetting.Rows[0]["emailalertname"].ToString());
                        }

                    }


                    email_ids = new StringBuilder();


                    // Only text ending in a comma is stored, with that comma removed, so "reason
                    // A,reason B," becomes "reason A,reason B". Text without a trailing comma
                    // leaves ED_FailureReasons empty.
                    if (emailFailureReason.ToString() != "" && emailFailureReason.ToString().EndsWith(","))
                    {
                        string email = string.Empty;
                        email = emailFailureReason.ToString().Substring(0, emailFailureReason.ToString().LastIndexOf(","));
                        objTable.ED_FailureReasons = email;
                        Logit.LogInformationMessage("Failure reason found : " + email);
                        email = null;
                        emailFailureReason = null;
                    }
                    // The sender is re-read from the setting row; a display name, trimmed, is
                    // attached only when SenderName is non-empty.
                    if (IsValidEmail(dtGetIniSetting.Rows[0]["Senderemail"].ToString()))
                    {
                        if (dtGetIniSetting.Rows[0]["SenderName"].ToString() != "")
                        {
                            mail.From = new MailAddress(dtGetIniSetting.Rows[0]["Senderemail"].ToString(), dtGetIniSetting.Rows[0]["SenderName"].ToString().Trim());
                            Logit.LogInformationMessage(" mail.From object: " + dtGetIniSetting.Rows[0]["Senderemail"].ToString() + " Sender Name " + dtGetIniSetting.Rows[0]["SenderName"].ToString());
                        }
                        else
                        {
                            mail.From = new MailAddress(dtGetIniSetting.Rows[0]["Senderemail"].ToString());
                            Logit.LogInformationMessage(" mail.From object: " + dtGetIniSetting.Rows[0]["Senderemail"].ToString());
                        }


                        objTable.ED_SenderEmail = dtGetIniSetting.Rows[0]["Senderemail"].ToString();
                        objTable.ED_SenderEmail = dtGetIniSetting.Rows[0]["Senderemail"].ToString();
                    }
                    else
                    {
                        // When the sender address is invalid, mail.From is not set and the status
                        // is preset to N. The send below still runs if any recipient exists, and
                        // its result then sets the status again.
                        objTable.ED_SenderEmail = "";
                        objTable.ED_SenderEmail = string.Empty;
                        Logit.LogInformationMessage("SendEmailForInterfaceS : From email address not found, please check email setting.");
                        Encoding.UTF8.GetBytes("Email body not created.");
                        objTable.ED_EmailStatus = System.Convert.ToChar('N');
                        Logit.LogInformationMessage("SendEmailForInterfaceS : Customer dashboard don't have any email address, please check.");
                    }

                    // At least one address in To, CC or BCC is needed; a mail with only BCC
                    // recipients is still sent.
                    if ((mail.To.Count > 0 || mail.CC.Count > 0 || mail.Bcc.Count > 0))
                    {
                        // SendActualEmailForInterface gets the configured client, the message, the
                        // monitor object and the caller's reference-number, queue and
                        // attachment-path arguments; its boolean result picks the status recorded
                        // below.
                        if (SendActualEmailForInterface(smtp, mail, objTable, heatMapAttachment, attachmentFilePath, _Deal_No, EmailAlertName, UseStandardReferanceNo, UseEmailQTable, AttachmentFullPath))
                        {
                            objTable.ED_EmailStatus = System.Convert.ToChar('Y');
                            objTable.ED_Date = System.Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            objTable.Email_Limit_Counter = 0;
                            // The return value reflects the monitor insert, so a sent mail whose
                            // log insert fails still returns false.
                            bool b = InsertIntoMonitor_ForDocgen(objTable);
                            if (b == true)
                                return true;
                            else
                                return false;
                        }
                        else
                        {
                            // On send failure the counter is not reset and the row is written with
                            // status N; a successful insert still makes the method return true.
                            objTable.ED_EmailStatus = System.Convert.ToChar('N');
                            objTable.ED_FailureReasons = "Email sending error, please check setting";
                            objTable.ED_Date = System.Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            bool b1 = InsertIntoMonitor_ForDocgen(objTable);
                            if (b1 == true)
                                return true;
                            else
                                return false;
                        }
                    }
                    else
                    {
                        // No recipient was resolved, so nothing is sent; the monitor row records
                        // status N with the counter reset to 0, and the insert result is returned.
                        Logit.LogErrorMessage("Email id is blank for all TO/CC/BCC email will not sent and monitor table insertion done with status=N");
                        objTable.ED_EmailStatus = System.Convert.ToChar('N');
                        objTable.ED_FailureReasons = "To/CC/BCC email id not fond to send email";
                        objTable.ED_Date = System.Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        objTable.Email_Limit_Counter = 0;
                        bool b = InsertIntoMonitor_ForDocgen(objTable);
                        if (b == true)
                            return true;
                        else
                            return false;
                    }
                }
                else
                {
                    Logit.LogErrorMessage("Email setting or email alert name or valid product mapping not found, please check with pelrorio_emailsettings table. values " + _Deal_No + " " + EmailAlertName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing the setting row, building attachments or
                // looking up recipients, is logged in full and turned into false, with no monitor
                // row written.
                Logit.LogErrorMessage("SendEmailForInterfaceS : " + ex.ToString());
                return false;
            }
            finally
            {
                dtGetIniSetting = null;
                objTable = null;
            }
        }
        #endregion Send Email (Interfaces)
        #endregion Interface Methods
    }
}
