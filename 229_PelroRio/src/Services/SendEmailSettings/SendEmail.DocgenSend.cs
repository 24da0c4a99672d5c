/*
 * Sends one alert email for a deal. It reads the matching email setting, then builds the subject,
 * body, attachments and recipients from caller input or database lookups, and hands the finished
 * message to SendEmailUsingDocGen. All steps run in order inside one method: settings and SMTP
 * client, entity check, body, subject, attachments, recipients, sender, and last the send. A
 * single MonitorTableParameter is filled in step by step, so later steps and the final
 * InsertIntoMonitor_DocgenCall see every field set earlier. Most exits record the attempt through
 * that insert, but a few return false without a monitor row, and every exception is logged and
 * turned into false. The finally block disposes the tables, the SMTP client and the message on
 * every path.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using Aspose.Words;
using System.Drawing.Imaging;
using System.Management;
using PelroRio.DataContracts;
using PelroRio.Services.Market;
using System.Diagnostics.CodeAnalysis;
namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Returns true when SendEmailUsingDocGen succeeds and the monitor insert after it also
        /// succeeds. Some other branches return true only if ED_EmailStatus reads something other
        /// than 'N' after their monitor insert; the rest return false. UseStandardReferanceNo and
        /// UseEmailBodyByDocgen choose where the body comes from. EmailBodyByUser and EmailSubject
        /// are used in place of the stored free text when they are non-empty. AttachmentFullPath
        /// holds file paths separated by '|'.
        /// </summary>
        private bool SendEmailUsingDocgenS(string EmailSettingName, string EmailAlertName, string _Deal_No, DataContracts.SendEmailSettings.DealType _Dealtype, DataContracts.SendEmailSettings.ExecutionMode ExecutionModeType, long Entity_ID, int Template_id, int Product_ID, string AttachmentFullPath, bool UseStandardReferanceNo, bool UseEmailQTable, bool UseEmailBodyByDocgen, string EmailBodyByUser, bool UseEmailSubjectByDocgen, string EmailSubject)
        {
            // These are declared before the try so the finally block can dispose whatever was
            // created, even after an early return or an exception. A null here means the object
            // was never created.
            DataTable dtEmailSettings = null;
            MonitorTableParameter Email_Monitor_Parameter = null;

            Attachment attachFile = null;
            DataTable dtEnityDetails = null;
            DataTable dtAttachment = null;
            DataTable dtmaildetails = null;
            DataTable dtEmailFields = null;
            SendEmailSetting_DB objNotification_DB = null;
            SmtpClient smtp = null;
            MailMessage mail = null;
            string AttachmentPath = "";
            try
            {

                string AttachIDs = string.Empty;
                string passDecryptedDoc = string.Empty;
                string KeyLookup = string.Empty;
                string DeleteAttachment = string.Empty;
                string f = string.Empty;
                string EmailBody_PDF_Flag = string.Empty;
                string FundType = string.Empty;
                string Account_No = string.Empty;
                string AttachDocGenFilesAsPath = string.Empty;
                string GeneratedDocID = string.Empty;
                string FileView = string.Empty;
                StringBuilder sbEmailSubject = new StringBuilder();
                StringBuilder sbEmailBody = new StringBuilder();
                // One monitor record gathers everything learned during the run. Each exit that
                // writes to the monitor first stamps the status, date and failure reason on this
                // same object.
                Email_Monitor_Parameter = new MonitorTableParameter();

                string emailMonitorAttachmentPath = Path.GetTempPath();

                // The client starts unconfigured and is set up later by InitializeSMTPObject. It
                // is disposed in finally whichever way the method ends.
                smtp = new SmtpClient();
                dtEmailSettings = new System.Data.DataTable("ReadEmailSettings");

                // Collects failure texts, each ending in a comma, such as the password failure
                // below. Near the end the last comma is cut off and the text becomes
                // ED_FailureReasons.
                StringBuilder FailReson = new StringBuilder();
                string EmailGroupTo = string.Empty;
                string EmailGroupCC = string.Empty;
                // Database helper for the lookups in this method, built from the current logger,
                // login and log-detail flag.
                objNotification_DB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                // This start line is written whatever the limited-log flag is, so every run can be
                // traced by setting, deal type, deal number and alert.
                Logit.LogInformationMessage("*******************SendEmailUsingDocgenS starts on " + DateTime.Now.ToString() + " Email Setting Name : " + EmailSettingName + ", Deal Type: " + _Dealtype.ToString() + ", Dealno: " + _Deal_No + ", Alter name : " + EmailAlertName + "*******************");

                // Loads the setting rows that match this deal, setting name, alert, deal type,
                // entity, template and product. Everything later that comes from settings is read
                // from this table.
                dtEmailSettings = objNotification_DB.GetEmailSettingsForEmailAlertName(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, "Y", Entity_ID.ToString(), Template_id.ToString(), Product_ID.ToString());

                // No matching setting. A failed attempt is recorded with empty SMTP and recipient
                // fields, so the monitor still shows which event had no mapping.
                if (dtEmailSettings.Rows.Count == 0)
                {
                    Logit.LogInformationMessage("SendEmailUsingDocgenS : Email setting/mapping not found for deal number  " + _Deal_No + " and email alert name " + EmailAlertName + " and deal type " + _Dealtype.ToString() + " Please map event,Email not send.");
                    // Status is a single char. 'N' marks a failed attempt, and 'Y' is set only
                    // after SendEmailUsingDocGen reports success.
                    Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                    Email_Monitor_Parameter.ED_EmailSettingName = EmailSettingName;
                    Email_Monitor_Parameter.ED_SMTPSeverName = "";
                    Email_Monitor_Parameter.ED_SMTPPortNo = 0;
                    Email_Monitor_Parameter.Ed_DealType = _Dealtype.ToString(); ;
                    Email_Monitor_Parameter.Product_ID =(int)Product_ID;
                    Email_Monitor_Parameter.ED_Template_ID = Template_id.ToString();
                    Email_Monitor_Parameter.Entity_ID = Entity_ID;
                    Email_Monitor_Parameter.ED_DealNo = _Deal_No;
                    Email_Monitor_Parameter.Ed_Email_Setting_ID = "";
                    Email_Monitor_Parameter.ED_EmailTemplatePath = "";
                    Email_Monitor_Parameter.AttachmentFullPath = "";
                    Email_Monitor_Parameter.ED_EmailSubject = "";
                    Email_Monitor_Parameter.ED_EmailAlertName = EmailAlertName;
                    Email_Monitor_Parameter.ED_EmailGroupTo = "";
                    Email_Monitor_Parameter.ED_EmailGroupCC = "";
                    Email_Monitor_Parameter.ED_EmailGroupBCC = "";
                    Email_Monitor_Parameter.ED_EmailIDTO = "";
                    Email_Monitor_Parameter.ED_EmailIDCC = "";
                    Email_Monitor_Parameter.ED_EmailIDBCC = "";
                    // Formatting the current time as 'dd-MMM-yyyy hh:mm:ss tt' and parsing it back
                    // drops fractions of a second. For example, 10:15:30.742 PM becomes 10:15:30
                    // PM. Both steps use the current culture.
                    Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                    Email_Monitor_Parameter.ED_FailureReasons = "Email mapping not found for this event and this product";
                    Email_Monitor_Parameter.ExecutionMode = ExecutionModeType.ToString();
                    Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                    // The caller gets false here whatever the insert returns and whatever status
                    // it leaves.
                    if (InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter))
                    {
                        if (Email_Monitor_Parameter.ED_EmailStatus == Convert.ToChar("N"))
                        {
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    string MapKeyValue = string.Empty;
                    // Per-entity config value with an empty default. It is stored in an instance
                    // member, so other code on this object that reads it sees the value from the
                    // latest call.
                    UseEmailDefaultCredential = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEmailDefaultCredential", (Entity_ID), "");
                    Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);

                    // SMTP, sender and group values are all taken from the first settings row,
                    // even when the query returned several rows.
                    if (dtEmailSettings.Rows.Count > 0)
                    {
                        // The message is created only on this path. When finally disposes it, its
                        // attachments are disposed too, which releases the files they opened.
                        mail = new MailMessage();
                        Email_Monitor_Parameter.ED_EmailSettingName = EmailSettingName;
                        Email_Monitor_Parameter.ED_SMTPSeverName = dtEmailSettings.Rows[0]["SMTPSeverName"].ToString();
                        // Convert.ToInt32 throws on a null or non-numeric port. The run then ends
                        // in the catch block with false and no monitor row.
                        Email_Monitor_Parameter.ED_SMTPPortNo = Convert.ToInt32(dtEmailSettings.Rows[0]["SMTPPortNo"]);
                        Email_Monitor_Parameter.Ed_DealType = _Dealtype.ToString();
                        Email_Monitor_Parameter.Product_ID = Product_ID;
                        Email_Monitor_Parameter.ED_Template_ID = Template_id.ToString();
                        Email_Monitor_Parameter.Entity_ID = Entity_ID;
                        Email_Monitor_Parameter.ED_DealNo = _Deal_No;
                        // The setting's ID is stored on the record next to the SMTP values that
                        // came from the same row.
                        Email_Monitor_Parameter.Ed_Email_Setting_ID = dtEmailSettings.Rows[0]["ID"].ToString();
                        Email_Monitor_Parameter.ED_EmailTemplatePath = "";
                        // The caller's path list is recorded exactly as given, even if some of its
                        // files are later skipped as missing.
                        Email_Monitor_Parameter.AttachmentFullPath = AttachmentFullPath;
                        Email_Monitor_Parameter.ED_EmailSubject = "";
                        Email_Monitor_Parameter.ED_EmailAlertName = EmailAlertName;
                        // These are the group columns of the settings row. The identifiers
                        // actually used for recipient lookups come from GetEmailGroupMapping
                        // further down.
                        Email_Monitor_Parameter.ED_EmailGroupTo = dtEmailSettings.Rows[0]["EmailGroupTO"].ToString();
                        Email_Monitor_Parameter.ED_EmailGroupCC = dtEmailSettings.Rows[0]["EmailGroupCC"].ToString();
                        Email_Monitor_Parameter.ED_EmailGroupBCC = dtEmailSettings.Rows[0]["EmailGroupBCC"].ToString();
                        Email_Monitor_Parameter.ED_EmailIDTO = "";
                        Email_Monitor_Parameter.ED_EmailIDCC = "";
                        Email_Monitor_Parameter.ED_EmailIDBCC = "";
                        Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        Email_Monitor_Parameter.ED_FailureReasons = "";
                        Email_Monitor_Parameter.ExecutionMode = ExecutionModeType.ToString();
                        // Each flag is true only for an exact 'Y'. The values 'y', 'N' and empty
                        // all give false.
                        Email_Monitor_Parameter.ED_UserAuthentication = (dtEmailSettings.Rows[0]["UserAuthentication"].ToString() == "Y" ? true : false);
                        Email_Monitor_Parameter.ED_IsSSL = (dtEmailSettings.Rows[0]["IsSSL"].ToString() == "Y" ? true : false);
                        Email_Monitor_Parameter.ED_SenderEmail = dtEmailSettings.Rows[0]["SenderEmail"].ToString();
                        Email_Monitor_Parameter.ED_Subject = "";

                        string userPasswordd = dtEmailSettings.Rows[0]["UserPAssword"].ToString();
                        // FromBase64String throws FormatException when the stored value is not
                        // valid Base64, so a malformed password column ends the run in the catch
                        // block with false.
                        byte[] decryptedPassword = System.Convert.FromBase64String(dtEmailSettings.Rows[0]["UserPAssword"].ToString());
                        // The value returned for the trimmed server name and stored password is
                        // kept only in ED_UserPAsswordNonPublic. An empty result counts as a
                        // failure below.
                        string dcs = GetUserEncryptedPassword(Email_Monitor_Parameter.ED_SMTPSeverName.ToString().Trim(), userPasswordd);
                        Email_Monitor_Parameter.ED_UserPAsswordNonPublic = dcs;

                        // An empty result does not stop the run. The reason is queued in FailReson
                        // and the send is still attempted later. Otherwise the record keeps a
                        // masked value in place of the password.
                        if (dcs == "")
                        {
                            Email_Monitor_Parameter.ED_UserPAssword = "";
                            FailReson.Append("User password is not valid,");
                            Logit.LogErrorMessage("SendEmailUsingEmailSettingS : User password not decrypted, please check email setup screen for user password.");
                        }
                        else
                        {
                            Email_Monitor_Parameter.ED_UserPAssword = "*******";
                        }

                        // Detailed log lines are written only when the flag is exactly 'N'.
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User password decrypted successfully to send email ");
                        }

                        // This call comes after the server, port, SSL, authentication, sender and
                        // password fields of the record are set, and it gets the same failure
                        // builder. smtp is passed by ref, so the method may replace the client
                        // instance.
                        InitializeSMTPObject(ref smtp, Email_Monitor_Parameter, FailReson);

                        // This is an instance member, so other code on this object that reads it
                        // sees the alert of the most recent call.
                        TempEmailAlterName = EmailAlertName;
                        Logit.LogInformationMessage("Template tag reading logic starts.... ");
                        dtEnityDetails = new System.Data.DataTable("dtEnityDetails");
                        // The entity code and name from this table feed the docgen body call. An
                        // entity with no row stops the run with false and writes no monitor row.
                        dtEnityDetails = objNotification_DB.GetEntityDetails(Convert.ToInt32(Entity_ID),Email_Show_Limited_Log);

                        if (dtEnityDetails.Rows.Count == 0)
                        {
                            Logit.LogInformationMessage("GetEntityDetails return 0 rows. entity provide by email batch service is not found in entity master table.");
                            return false;
                        }

                        // Holds a second copy of the chosen body text. It is filled on every
                        // branch and released once the body check has passed.
                        StringBuilder sbDocgenEmailBodyByDocgen = new StringBuilder();
                        // Without the standard reference flag, the body is the caller text when
                        // non-empty, otherwise the stored-procedure free text. With the flag, the
                        // order is: docgen body if UseEmailBodyByDocgen, else caller text, else
                        // stored-procedure text. For example, flag true, UseEmailBodyByDocgen
                        // false and EmailBodyByUser empty reaches L5 and calls
                        // GetEmailEmailFreeTextBodyBySP.
                        if (UseStandardReferanceNo == false)
                        {
                            Logit.LogDebugMessage("SendEmailUsingDocgenS:UseStandardReferanceNo=false");
                            // The text is compared only with the empty string, so a body made only
                            // of spaces still counts as caller text.
                            if (EmailBodyByUser != "")
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:L1");
                                sbEmailBody.Append(EmailBodyByUser);
                                sbDocgenEmailBodyByDocgen.Append(EmailBodyByUser);
                                Logit.LogDebugMessage("Mail body found or created user");
                            }
                            else
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:L2");
                                // Free-text body keyed on deal, setting, alert, deal type, entity,
                                // product, template and the record's Ens_ID. Its result is copied
                                // into both builders.
                                sbEmailBody.Append(objNotification_DB.GetEmailEmailFreeTextBodyBySP(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Email_Monitor_Parameter.Entity_ID, Product_ID, Template_id, Email_Monitor_Parameter.Ens_ID));
                                sbDocgenEmailBodyByDocgen.Append(sbEmailBody.ToString());
                                Logit.LogDebugMessage("Mail body found or created free text SP");
                            }
                        }
                        else
                        {
                            Logit.LogDebugMessage("UseStandardReferanceNo=true");
                            // UseEmailBodyByDocgen is looked at only when the standard reference
                            // flag is set, and it takes priority over caller text.
                            if (UseEmailBodyByDocgen)
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:L3:UseEmailBodyByDocgen=true");
                                if (Email_Show_Limited_Log == "N")
                                {
                                    Logit.LogInformationMessage("Before GetEmailBody call");

                                    Logit.LogInformationMessage("Entity Id : " + (Convert.ToInt32(Entity_ID)).ToString());
                                    Logit.LogInformationMessage("Entity_code : " + dtEnityDetails.Rows[0]["Entity_code"].ToString());
                                    Logit.LogInformationMessage("Entity_Name : " + dtEnityDetails.Rows[0]["Entity_Name"].ToString());
                                    Logit.LogInformationMessage("email alert name : " + EmailAlertName);
                                    Logit.LogInformationMessage("AppUserId : System");
                                }
                                // GetEmailBody receives the entity id, code and name, the constant
                                // 1, the user 'System', the alert, deal number, entity id again,
                                // deal type, log flag and two empty strings. Its text fills both
                                // builders.
                                sbDocgenEmailBodyByDocgen.Append(GetEmailBody((Convert.ToInt32(Entity_ID)), dtEnityDetails.Rows[0]["Entity_code"].ToString(), dtEnityDetails.Rows[0]["Entity_Name"].ToString(), 1, "System", EmailAlertName, _Deal_No, Entity_ID, Email_Monitor_Parameter.Ed_DealType.ToString(), Email_Show_Limited_Log,"",""));
                                sbEmailBody.Append(sbDocgenEmailBodyByDocgen.ToString());
                                Logit.LogDebugMessage("Mail body found or created by docgen");
                            }
                            else if (EmailBodyByUser != "")
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:L4:EmailBodyByUser!=blank");
                                sbEmailBody.Append(EmailBodyByUser);
                                sbDocgenEmailBodyByDocgen.Append(EmailBodyByUser);
                                Logit.LogDebugMessage("Mail body found or created user");
                            }
                            else
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:L5:EmailBodyByUser=blank");
                                sbEmailBody.Append(objNotification_DB.GetEmailEmailFreeTextBodyBySP(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Email_Monitor_Parameter.Entity_ID, Product_ID, Template_id, Email_Monitor_Parameter.Ens_ID));
                                sbDocgenEmailBodyByDocgen.Append(sbEmailBody.ToString());
                                Logit.LogDebugMessage("Mail body found or created free text SP");
                            }
                        }
                        // This check upper-cases the flag, so 'n' also enables the line; the other
                        // checks compare against exactly 'N'.
                        if (Email_Show_Limited_Log.ToUpper() == "N")
                        {
                            Logit.LogInformationMessage("After GetEmailBody call");
                        }

                        // An empty body from any source ends the run. The failure is recorded, and
                        // the return depends on the status left after the insert, which this block
                        // sets to 'N'.
                        if (sbEmailBody.Length == 0)
                        {
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Email body is not generated by docgen service, email not send.");
                            byte[] b = System.Text.Encoding.UTF8.GetBytes("Email body not created.");
                            Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                            Email_Monitor_Parameter.Ed_data_type = "";
                            Email_Monitor_Parameter.ED_EmailFileAttachment = "";
                            // This fixed reason is recorded whichever body source was actually
                            // tried.
                            Email_Monitor_Parameter.ED_FailureReasons = "Email body is not generated by docgen service";
                            Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));

                            Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");

                            if (InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter))
                            {
                                if (Email_Monitor_Parameter.ED_EmailStatus == Convert.ToChar("N"))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Entity details are no longer needed once a body exists. finally
                            // disposes the table again, and DataTable allows Dispose to be called
                            // more than once.
                            if (dtEnityDetails != null)
                            {
                                dtEnityDetails.Dispose();
                            }
                            sbDocgenEmailBodyByDocgen = null;
                            string SubjectWithDocgenTags = Email_Monitor_Parameter.ED_Subject.ToString();
                            byte[] b = System.Text.Encoding.UTF8.GetBytes(SubjectWithDocgenTags);

                            // Both values of UseStandardReferanceNo choose the subject the same
                            // way: the caller subject when non-empty, otherwise
                            // GetEmailEmailFreeTextSubjectBySP called with MapKeyValue, which is
                            // still empty at this point.
                            if (UseStandardReferanceNo == true)
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L6");
                                if (EmailSubject != "")
                                {
                                    Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L7");
                                    sbEmailSubject.Append(EmailSubject);
                                }
                                else
                                {
                                    Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L8");
                                    sbEmailSubject.Append(objNotification_DB.GetEmailEmailFreeTextSubjectBySP(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Entity_ID, Template_id, Product_ID, MapKeyValue));
                                }
                            }
                            else
                            {
                                Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L9");
                                if (EmailSubject != "")
                                {
                                    Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L10");
                                    sbEmailSubject.Append(EmailSubject);
                                }
                                else
                                {
                                    Logit.LogInformationMessage("SendEmailUsingDocgenS:subject:L11");
                                    sbEmailSubject.Append(objNotification_DB.GetEmailEmailFreeTextSubjectBySP(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Entity_ID, Template_id, Product_ID, MapKeyValue));
                                }
                            }

                            Logit.LogInformationMessage("Template tag reading logic ends.... ");
                            // When both texts are empty, fixed placeholder texts are used.
                            // Otherwise the record keeps the body with each newline turned into
                            // '<br/>', while the message gets the subject with that replacement
                            // and the body unchanged.
                            if (sbEmailSubject.ToString() == "" && sbEmailBody.ToString() == "")
                            {
                                mail.Subject = "Email subject is not define.";
                                mail.Body = "Email body is not define.";
                                Email_Monitor_Parameter.ED_EmailSubject = "Email subhect is not define.";
                                Email_Monitor_Parameter.ED_EmailBody = "Email body is not define.";
                            }
                            else
                            {
                                Email_Monitor_Parameter.ED_EmailSubject = sbEmailSubject.ToString();
                                Email_Monitor_Parameter.ED_EmailBody = sbEmailBody.ToString().Replace("\n", "<br/>");
                                mail.Subject = sbEmailSubject.ToString().Replace("\n", "<br/>");
                                mail.Body = sbEmailBody.ToString();
                            }
                            // AttachmentFile is never assigned after this line, so it goes to the
                            // send call as an empty string.
                            dtAttachment = new System.Data.DataTable("dtAttachment");
                            string AttachmentFile = "";
                            // The setting's flag is trimmed and upper-cased before the comparison,
                            // so ' y ' also turns attachments on.
                            if (dtEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper() == "Y")
                            {
                                //Attachments come either as file paths or as generated file bytes stored by docgen

                                Logit.LogInformationMessage("Attachment start");

                                // A non-empty caller path list takes precedence. The docgen tables
                                // are read only when it is empty.
                                if (AttachmentFullPath != "")
                                {
                                    Logit.LogInformationMessage("AttachmentFullPath : " + AttachmentFullPath);
                                    // Paths are separated by '|'. A missing file is skipped and
                                    // the loop keeps going. For example, with "a|b|c" and b
                                    // missing, a and c are attached.
                                    string[] strAttachmentFile = AttachmentFullPath.Split('|');
                                    for (int att = 0; att < strAttachmentFile.Length; att++)
                                    {
                                        // Each attached path is appended to ED_EmailFileAttachment
                                        // with a trailing '|', giving 'a|c|' for the example
                                        // above. attachFile is overwritten each time, so it ends
                                        // up referring to the last file attached.
                                        if (File.Exists(strAttachmentFile[att]) == true )
                                        {
                                            attachFile = new Attachment(strAttachmentFile[att]);
                                            mail.Attachments.Add(attachFile);
                                            Email_Monitor_Parameter.ED_EmailFileAttachment = Email_Monitor_Parameter.ED_EmailFileAttachment + strAttachmentFile[att] + "|";
                                        }
                                        else
                                        {
                                            Logit.LogErrorMessage("Termsheet attachment path not found: " + strAttachmentFile[att]);
                                        }
                                    }
                                }
                                else
                                {
                                    Logit.LogInformationMessage("attachment 3");
                                    // read attachment from docgen image table
                                    DataTable dt = new DataTable("dtAttachment");
                                    // In the docgen branch, the code first finds the
                                    // generated-document events linked to this deal and alert,
                                    // then fetches each event's stored file.
                                    DataTable dtAttachmentEvent = new DataTable("dtAttachmentEventFromEmailEvents");
                                    string AttachmentFilePath = string.Empty;
                                    string Query = string.Empty;
                                    Logit.LogInformationMessage("attachment flag : " + dtEmailSettings.Rows[0]["IsAttach"].ToString());

                                    // Replaces the helper made at the start with a new one built
                                    // from the same arguments.
                                    objNotification_DB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                                    // 'NONBOND' and an empty string are passed as fixed arguments.
                                    // Each returned row's Data_Value names one document event,
                                    // used as the key for the byte lookup.
                                    dtAttachmentEvent = objNotification_DB.GetAttachmentEventsFromEmailEvent(_Deal_No, EmailAlertName, _Dealtype.ToString(), "NONBOND", "");
                                    if (dtAttachmentEvent.Rows.Count > 0)
                                    {
                                        // Several events can each supply a file, so every row is
                                        // processed in turn.
                                        Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEvent.Rows.Count.ToString());
                                        for (int i = 0; i < dtAttachmentEvent.Rows.Count; i++)//We can't use only top 1 there can be multiple attaachment
                                        {
                                            // Only the first row of each fetch is used. Its
                                            // GeneratedFileBytes, OutPutExtension and
                                            // Document_Output_Path go to GetAttachmentFilePath,
                                            // and the returned path is attached only if the file
                                            // exists.
                                            dt = objNotification_DB.GetAttachmentFileByte_termsheet(_Deal_No, (dtAttachmentEvent.Rows[i]["Data_Value"].ToString()), EmailAlertName);
                                            if (dt.Rows.Count > 0)
                                            {
                                                AttachmentFilePath = GetAttachmentFilePath((Byte[])dt.Rows[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dt.Rows[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dt.Rows[0]["Document_Output_Path"].ToString());
                                                if (File.Exists(AttachmentFilePath) == true)
                                                {
                                                    attachFile = new Attachment(AttachmentFilePath);
                                                    mail.Attachments.Add(attachFile);
                                                    Logit.LogInformationMessage("Attachment file added in mail object " + i.ToString() + " = " + AttachmentFilePath);
                                                    Email_Monitor_Parameter.ED_EmailFileAttachment = Email_Monitor_Parameter.ED_EmailFileAttachment + AttachmentFilePath + "|";
                                                }
                                                else
                                                {
                                                    Logit.LogErrorMessage("Termsheet attachment path not found: " + AttachmentFilePath);
                                                }
                                            }
                                            else
                                            {
                                                // If any single event has no stored bytes, the whole
                                                // email is abandoned with false and no monitor row,
                                                // even when earlier events were already attached.
                                                Email_Monitor_Parameter.ED_EmailFileAttachment = "";
                                                Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEvent.Rows[i]["Data_Value"].ToString() + " Email will not send.");
                                                Logit.LogInformationMessage("Error email alert called for binary file format not present in docgen tracking table");
                                                return false;

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No linked events at all. The attempt is recorded with
                                        // 'Email attachment not found.', and false is returned
                                        // whatever the insert returns.
                                        Logit.LogErrorMessage("Attachment binary file not present in table , email will not sende for event : " + EmailAlertName);
                                        Logit.LogInformationMessage("Error email alert called for email and docgen event matching not found");
                                        dt = null;
                                        dtAttachmentEvent = null;
                                        Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                                        Email_Monitor_Parameter.Ed_data_type = "";
                                        Email_Monitor_Parameter.ED_EmailFileAttachment = "";
                                        Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                        Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                                        Email_Monitor_Parameter.ED_FailureReasons = "Email attachment not found.";

                                        InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter);
                                        return false;
                                    }
                                    // These tables belong to this branch alone, so they are
                                    // disposed here rather than in finally.
                                    if (dt != null)
                                    {
                                        dt.Dispose();
                                    }

                                    if (dtAttachmentEvent != null)
                                    {
                                        dtAttachmentEvent.Dispose();
                                    }

                                }
                            }


                            char[] sep = { ',' };
                            string UserEmailGroupTo = string.Empty;
                            string UserEmailGroupCC = string.Empty;

                            // Cleared before recipients are gathered, so from here only the
                            // FailReson text can refill it.
                            Email_Monitor_Parameter.ED_FailureReasons = "";

                            // Customer key for this deal and deal type. Every recipient lookup
                            // below uses it.
                            string CustomerPan = objNotification_DB.GetCustomerPanUsingDealOrderID(_Deal_No, _Dealtype);

                            //fetch email group mapping
                            dtEmailFields = objNotification_DB.GetEmailGroupMapping(Email_Monitor_Parameter.ED_EmailSettingName, Email_Monitor_Parameter.ED_EmailAlertName, Template_id, Entity_ID, (long)Product_ID);

                            DataTable dtToCCBccPosition = new DataTable("dtToCCBccPosition");
                            StringBuilder succemailtoids = new StringBuilder();
                            char[] comma = { ',' };
                            // The loop runs once per settings row, and every pass reads row 0 of
                            // the group mapping. The current settings row appears only in log
                            // text.
                            for (int GroupEmail = 0; GroupEmail < dtEmailSettings.Rows.Count; GroupEmail++)
                            {
                                if (dtEmailFields.Rows.Count > 0)
                                {
                                    string[] result = null;

                                    //email identifiers mapped on the email setting screen
                                    string[] emailID_TO;
                                    // Example: 'RM, OPS' splits into 'RM' and ' OPS', which are
                                    // trimmed and upper-cased to 'RM' and 'OPS' before each
                                    // lookup. An empty column still splits into one empty
                                    // identifier, which is looked up as an empty string.
                                    emailID_TO = dtEmailFields.Rows[0]["EmailGroupTo"].ToString().Split(comma);
                                    if (emailID_TO.Length > 0)
                                    {
                                        for (short gm = 0; gm < emailID_TO.Length; gm++)
                                        {
                                            //returns comma separated email ids mapped with the customer and the email identifier
                                            dtmaildetails = objNotification_DB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, emailID_TO[gm].ToString().Trim().ToUpper(), _Deal_No, Email_Monitor_Parameter.Ed_DealType, Email_Monitor_Parameter.Entity_ID.ToString(), Email_Monitor_Parameter.ED_EmailAlertName, Template_id, Product_ID);
                                            // An identifier with no mapping rows is logged and
                                            // skipped. The other identifiers still add their
                                            // addresses.
                                            if (dtmaildetails.Rows.Count > 0)
                                            {
                                                for (int Rows_dtToids = 0; Rows_dtToids < dtmaildetails.Rows.Count; Rows_dtToids++)
                                                {
                                                    // Each mapping row holds comma-separated addresses.
                                                    // Each one is trimmed and checked with IsValidEmail;
                                                    // valid ones are added to the message and appended,
                                                    // with a trailing comma, to the success list, and
                                                    // invalid ones are only logged.
                                                    result = dtmaildetails.Rows[Rows_dtToids]["Email_id"].ToString().Split(comma);
                                                    if (result.Length > 0)
                                                    {
                                                        for (int i = 0; i < result.Length; i++)
                                                        {
                                                            if (IsValidEmail(result[i].ToString().Trim()) == true)
                                                            {
                                                                mail.To.Add(result[i].ToString().Trim());
                                                                succemailtoids.Append(result[i].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                    Logit.LogInformationMessage(" To email ids added in mail object: " + result[i].ToString().Trim());
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("1No valid TO email id found for email identifier " + emailID_TO[gm].ToString());
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logit.LogInformationMessage("To email id not found for selected type.");
                                                    }
                                                }//dtmaildetails.Rows.Count
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("2No valid TO email id found for email identifier " + emailID_TO[gm].ToString());
                                            }
                                        }//gm
                                    } //emailID_TO.Length
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtEmailSettings.Rows[GroupEmail]["emailalertname"].ToString() + "-" + dtEmailFields.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    // When the success list is non-empty it always ends with a
                                    // comma, so cutting at the last comma gives the stored list.
                                    // For example, 'id1,id2,' becomes 'id1,id2'.
                                    if (succemailtoids.Length > 0)
                                    {
                                        if (succemailtoids.ToString().EndsWith(","))
                                        {
                                            Email_Monitor_Parameter.ED_EmailIDTO = succemailtoids.ToString().Substring(0, succemailtoids.ToString().LastIndexOf(","));
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for To ");
                                    }

                                    // The list is reset between To, CC and BCC so each monitor
                                    // field holds only its own addresses.
                                    succemailtoids = new StringBuilder();
                                    result = null;
                                    char[] comma1 = { ',' };
                                    string[] emailID_CC;
                                    // CC follows the same steps as To, with addresses going to
                                    // mail.CC and to ED_EmailIDCC.
                                    emailID_CC = dtEmailFields.Rows[0]["EmailGroupCC"].ToString().Split(comma1);
                                    if (emailID_CC.Length > 0)
                                    {
                                        for (short gm = 0; gm < emailID_CC.Length; gm++)
                                        {
                                            dtmaildetails = objNotification_DB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, emailID_CC[gm].ToString().Trim().ToUpper(), _Deal_No, Email_Monitor_Parameter.Ed_DealType, Email_Monitor_Parameter.Entity_ID.ToString(), Email_Monitor_Parameter.ED_EmailAlertName, Template_id, Product_ID);
                                            if (dtmaildetails.Rows.Count > 0)
                                            {
                                                for (int Rows_dtToids = 0; Rows_dtToids < dtmaildetails.Rows.Count; Rows_dtToids++)
                                                {
                                                    result = dtmaildetails.Rows[Rows_dtToids]["Email_id"].ToString().Split(comma);
                                                    if (result.Length > 0)
                                                    {

                                                        for (int i = 0; i < result.Length; i++)
                                                        {
                                                            if (IsValidEmail(result[i].ToString().Trim()) == true)
                                                            {
                                                                mail.CC.Add(result[i].ToString().Trim());
                                                                succemailtoids.Append(result[i].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                    Logit.LogInformationMessage(" CC email ids added in mail object: " + result[i].ToString().Trim());
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("1No valid CC email id found for email identifier " + emailID_CC[gm].ToString());
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logit.LogInformationMessage("CC email id not found for selected type.");
                                                    }
                                                }//dtmaildetails.Rows.Count
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("2No valid CC email id found for email identifier " + emailID_CC[gm].ToString());
                                            }
                                        }//gm
                                    } //emailID_CC.Length
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtEmailSettings.Rows[GroupEmail]["emailalertname"].ToString() + "-" + dtEmailFields.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    // Same trailing-comma trim as for To, stored in ED_EmailIDCC.
                                    if (succemailtoids.Length > 0)
                                    {
                                        if (succemailtoids.ToString().EndsWith(","))
                                        {
                                            Email_Monitor_Parameter.ED_EmailIDCC = succemailtoids.ToString().Substring(0, succemailtoids.ToString().LastIndexOf(","));
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for CC ");
                                    }

                                    succemailtoids = new StringBuilder();
                                    result = null;
                                    char[] comma2 = { ',' };
                                    string[] emailID_BCC;
                                    // BCC repeats the same steps, filling mail.Bcc and
                                    // ED_EmailIDBCC.
                                    emailID_BCC = dtEmailFields.Rows[0]["EmailGroupBCC"].ToString().Split(comma2);
                                    if (emailID_BCC.Length > 0)
                                    {
                                        for (short gm = 0; gm < emailID_BCC.Length; gm++)
                                        {
                                            dtmaildetails = objNotification_DB.GetCustomerGroupEmailMappingUsingCustomerPan(CustomerPan, emailID_BCC[gm].ToString().Trim().ToUpper(), _Deal_No, Email_Monitor_Parameter.Ed_DealType, Email_Monitor_Parameter.Entity_ID.ToString(), Email_Monitor_Parameter.ED_EmailAlertName, Template_id, Product_ID);
                                            if (dtmaildetails.Rows.Count > 0)
                                            {
                                                for (int Rows_dtToids = 0; Rows_dtToids < dtmaildetails.Rows.Count; Rows_dtToids++)
                                                {
                                                    result = dtmaildetails.Rows[Rows_dtToids]["Email_id"].ToString().Split(comma);
                                                    if (result.Length > 0)
                                                    {


                                                        for (int i = 0; i < result.Length; i++)
                                                        {
                                                            if (IsValidEmail(result[i].ToString().Trim()) == true)
                                                            {
                                                                mail.Bcc.Add(result[i].ToString().Trim());
                                                                succemailtoids.Append(result[i].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                    Logit.LogInformationMessage(" BCC email ids added in mail object: " + result[i].ToString().Trim().Trim());
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("3No valid BCC email id found for email identifier " + emailID_BCC[gm].ToString());
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logit.LogInformationMessage("BCC email id not found for selected type.");
                                                    }
                                                }//dtmaildetails.Rows.Count
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("2No valid BCC email id found for email identifier " + emailID_BCC[gm].ToString());
                                            }
                                        }//gm
                                    } //emailID_BCC.Length
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtEmailSettings.Rows[GroupEmail]["emailalertname"].ToString() + "-" + dtEmailFields.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    if (succemailtoids.Length > 0)
                                    {
                                        if (succemailtoids.ToString().EndsWith(","))
                                        {
                                            Email_Monitor_Parameter.ED_EmailIDBCC = succemailtoids.ToString().Substring(0, succemailtoids.ToString().LastIndexOf(","));
                                        }

                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for BCC ");
                                    }

                                    // Reset again after BCC, so a further pass over the settings
                                    // rows starts each list empty.
                                    succemailtoids = new StringBuilder();
                                    result = null;
                                }
                                else
                                {
                                    // With no group mapping row no recipient is added, so the run
                                    // later reaches the branch for missing To/CC/BCC.
                                    Logit.LogInformationMessage("No valid email identifier found or mapped for ToO/CC/BCC for " + dtEmailSettings.Rows[0]["emailalertname"].ToString());
                                }
                            }

                            if (dtEmailFields != null)
                            {
                                dtEmailFields.Dispose();
                            }

                            // Drops the final comma of the collected reasons: 'User password is
                            // not valid,' becomes 'User password is not valid'. Text without a
                            // trailing comma is not copied to the record.
                            if (FailReson.ToString() != "" && FailReson.ToString().EndsWith(","))
                            {
                                string fail = string.Empty;
                                fail = FailReson.ToString().Substring(0, FailReson.ToString().LastIndexOf(","));
                                Email_Monitor_Parameter.ED_FailureReasons = fail;
                                Logit.LogInformationMessage("Failure reason found : " + fail);
                                fail = null;
                                FailReson = null;
                            }
                            // The sender must pass IsValidEmail. A non-empty SenderName is trimmed
                            // and used as the display name.
                            if (IsValidEmail(dtEmailSettings.Rows[0]["Senderemail"].ToString()))
                            {
                                if (dtEmailSettings.Rows[0]["SenderName"].ToString() != "")
                                {
                                    mail.From = new MailAddress(dtEmailSettings.Rows[0]["Senderemail"].ToString(), dtEmailSettings.Rows[0]["SenderName"].ToString().Trim());
                                    if (Email_Show_Limited_Log == "N")
                                        Logit.LogInformationMessage(" mail.From object: " + dtEmailSettings.Rows[0]["Senderemail"].ToString() + " Sender Name " + dtEmailSettings.Rows[0]["SenderName"].ToString());
                                }
                                else
                                {
                                    mail.From = new MailAddress(dtEmailSettings.Rows[0]["Senderemail"].ToString());
                                    if (Email_Show_Limited_Log == "N")
                                        Logit.LogInformationMessage(" mail.From object: " + dtEmailSettings.Rows[0]["Senderemail"].ToString());
                                }
                                // The record keeps the raw column value, without trimming.
                                Email_Monitor_Parameter.ED_SenderEmail = dtEmailSettings.Rows[0]["Senderemail"].ToString();
                                Email_Monitor_Parameter.ED_SenderEmail = dtEmailSettings.Rows[0]["Senderemail"].ToString();
                            }
                            else
                            {
                                // Without a valid sender the send is not attempted. The record is
                                // written with status 'N', and the result follows the status left
                                // after the insert.
                                Email_Monitor_Parameter.ED_SenderEmail = "";
                                Email_Monitor_Parameter.ED_SenderEmail = string.Empty;
                                Logit.LogInformationMessage("SendEmailUsingEmailSettingS : From email address not found, please check email setting.");
                                System.Text.Encoding.UTF8.GetBytes("Email body not created.");
                                Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                                Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Customer dashboard don't have any email address, please check.");
                                if (InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter))
                                {
                                    if (Email_Monitor_Parameter.ED_EmailStatus == Convert.ToChar("N"))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            // The message needs at least one address in To, CC or BCC. For
                            // example, a single BCC address is enough to send.
                            if (mail.To.Count > 0 || mail.CC.Count > 0 || mail.Bcc.Count > 0)
                            {
                                Logit.LogInformationMessage("Inside SendEmailUsingDocGen");
                                // Along with the client and message, the send call gets the last
                                // attachment object, which is null if nothing was attached, and
                                // the empty AttachmentFile string.
                                if (SendEmailUsingDocGen(smtp, mail, Email_Monitor_Parameter, attachFile, AttachmentFile, _Deal_No, EmailAlertName))
                                {
                                    // After a successful send the method returns the insert
                                    // result, so a failed monitor write reports false even though
                                    // SendEmailUsingDocGen succeeded.
                                    Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("Y");
                                    Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));

                                    if (InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter))
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                }
                                else
                                {
                                    // A failed send is recorded as 'N' with a fresh timestamp. The
                                    // insert result is not checked, and false is returned.
                                    Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                                    Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                    InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter);
                                    return false;
                                }
                            }
                            else
                            {
                                // No valid recipient at all. A fixed reason is recorded, and the
                                // return depends on the status left after the insert.
                                Email_Monitor_Parameter.ED_EmailStatus = Convert.ToChar("N");
                                Email_Monitor_Parameter.ED_FailureReasons = "To/CC/BCC email id not found to send email";
                                Email_Monitor_Parameter.ED_Date = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));

                                if (InsertIntoMonitor_DocgenCall(Email_Monitor_Parameter))
                                {
                                    if (Email_Monitor_Parameter.ED_EmailStatus == Convert.ToChar("N"))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        Logit.LogErrorMessage("Email setting or email alert name or valid product mapping not found, please check with pelrorio_emailsettings table. values " + _Deal_No + " " + EmailAlertName);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including database, conversion, attachment or address errors, is
                // logged with its stack trace and turns into false. No monitor row is written from
                // here.
                Logit.LogErrorMessage("SendEmailUsingEmailSettingS : " + ex.ToString());
                return false;
            }
            finally
            {
                // This block runs after every return and after the catch. Each object is disposed
                // only if it was created.
                if (dtEmailSettings != null)
                {
                    dtEmailSettings.Dispose();
                }

                if (dtEnityDetails != null)
                {
                    dtEnityDetails.Dispose();
                }
                if (dtAttachment != null)
                {
                    dtAttachment.Dispose();
                }

                if (dtmaildetails != null)
                {
                    dtmaildetails.Dispose();
                }
                if (dtEmailFields != null)
                {
                    dtEmailFields.Dispose();

                }

                Email_Monitor_Parameter = null;
                objNotification_DB = null;
                // Disposing the message also disposes its attachments, which releases the files
                // opened for them.
                if (smtp != null)
                {
                    smtp.Dispose();
                }
                if (mail != null)
                {
                    mail.Dispose();
                }
            }
        }
    }
}
