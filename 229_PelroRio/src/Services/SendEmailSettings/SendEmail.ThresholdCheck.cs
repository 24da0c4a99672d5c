/*
 * Sends one threshold-limit alert email for a deal and reports success as a bool. Settings for the
 * alert are read through SendEmailSetting_DB, and the first returned row fills a
 * MonitorTableParameter record. The SmtpClient is configured from that record, and the entity must
 * exist and the caller's body must be non-empty. To, CC and BCC addresses are then resolved
 * through the group mapping and a per-customer lookup keyed by the deal's customer value, the
 * sender is set, and the message goes to SendEmailUsingSettingThresholdLimit. True comes only from
 * that call; every other path, including any caught exception, returns false.
 */
using System;
using System.Linq;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Web;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.Security;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.ServiceModel.Activation;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Net.Security;

using PelroRio.DataContracts.SendEmailSettings;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Returns true only when SendEmailUsingSettingThresholdLimit reports success.
        /// Email_Subject and Email_Body are used as given after trimming, and the record's subtype
        /// is always ThreasholdLimit. Missing settings, entity, body, sender or recipients return
        /// false without sending, and so do exceptions such as a null Email_Body, a DBNull port or
        /// entity id, or a stored password that is not Base64, because the catch block turns them
        /// all into false.
        /// </summary>
        private bool SendEmailForThresholdCheckS(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string _dealSubType, DataType _DataType, ProductType _ProductType, long Entity_ID, string AttachmentFullPath, bool UseStandardReferanceNo, bool UseEmailQTable, string Email_Subject, string Email_Body, string UserLogin)
        {
            // Declared outside the try block so the finally block can clear them on every exit
            // path, including early returns and exceptions.
            DataTable ReadEmailSettingsDT = null;
            MonitorTableParameter oEmailDataSource = null;
            try
            {
                string str_REGARDS, str_EmailPassword = string.Empty;
                string strUserName, strUserMob, strUserEmail, strUserDesignation, strEntityName = string.Empty;
                string str_MsgBody = "";
                string str_MsgSubject = "";
                string strConnString = "";
                System.Text.StringBuilder strHtmlBody = new System.Text.StringBuilder();
                System.Text.StringBuilder strBody1 = new System.Text.StringBuilder();
                System.Text.StringBuilder strSubject1 = new System.Text.StringBuilder();
                string tempPath;
                // The record built here carries every setting and address for the send, and it is
                // the object handed to InitializeSMTPObject and
                // SendEmailUsingSettingThresholdLimit.
                oEmailDataSource = new MonitorTableParameter();
                tempPath = System.IO.Path.GetTempPath();
                // Created with the default constructor and passed by ref to InitializeSMTPObject,
                // which receives it only after the record holds server, port, authentication, SSL
                // and password values.
                SmtpClient SmtpServer = new SmtpClient();

                ReadEmailSettingsDT = new DataTable("ReadEmailSettings");
                MailMessage mail;
                // Collects failure reasons, each ending in a comma, for example "User password is
                // not valid,". It is handed to InitializeSMTPObject, and its contents are copied
                // into the record further down once the trailing comma is removed.
                System.Text.StringBuilder strFailureReasons = new System.Text.StringBuilder();
                string strMsgSubject = string.Empty;
                string strMsgBody = string.Empty;
                // The data-access helper is built from the partial class's own Logit, LoginId and
                // Email_Show_Limited_Log members, so it shares this class's logging and log
                // verbosity.
                SendEmailSetting_DB clsDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                Logit.LogInformationMessage("*******************SendEmailForThresholdCheckS starts on " + System.DateTime.Now.ToString() + " Email Setting Name : " + EmailSettingName + ", Deal Type: " + _Dealtype.ToString() + ", Dealno: " + _Deal_No + ", Alter name : " + EmailAlertName + "*******************");
                // Settings are looked up by deal number, setting name, alert name, deal type text
                // and entity. The two trailing arguments are passed as empty strings. If the
                // result were null, reading Rows would throw and the catch block would return
                // false.
                ReadEmailSettingsDT = clsDB.GetEmailSettingsForEmailAlertName(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Email_Show_Limited_Log, Entity_ID, "", "");


                // With no settings row nothing is sent. The status fields set here only live on a
                // local record, which the finally block clears.
                if (ReadEmailSettingsDT.Rows.Count == 0)
                {
                    Logit.LogInformationMessage("SendEmailForThresholdCheckS : Email setting/mapping not found for deal number  " + _Deal_No + " and email alert name " + EmailAlertName + " and deal type " + _Dealtype.ToString() + " Please map event,Email not send.");
                    oEmailDataSource.ED_EmailStatus = Convert.ToChar("N");
                    oEmailDataSource.ED_EmailAlertName = EmailAlertName;
                    oEmailDataSource.ED_DealNo = _Deal_No;
                    oEmailDataSource.Ed_DealType = _Dealtype.ToString();
                    Logit.LogInformationMessage("Email mapping not found,counter execute");
                    return false;
                }
                else
                {
                    string EmailPassword = "";
                    // The per-entity config value is stored in a class member and logged, so
                    // anything else on this instance that reads UseEmailDefaultCredential sees the
                    // latest entity's value.
                    UseEmailDefaultCredential = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEmailDefaultCredential", Entity_ID, "");
                    Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);

                    // From here on, only the first settings row supplies server, sender, template,
                    // group and password values, even when the lookup returned several rows.
                    if (ReadEmailSettingsDT.Rows.Count > 0)
                    {
                        mail = new MailMessage();
                        // Formatting to seconds and parsing back drops fractional seconds. The
                        // parse uses the current culture, so the month-name and AM/PM text must be
                        // readable in that culture.
                        oEmailDataSource.ED_Date = Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        oEmailDataSource.ED_EmailSettingName = ReadEmailSettingsDT.Rows[0]["SettingName"].ToString();
                        oEmailDataSource.ED_SMTPSeverName = ReadEmailSettingsDT.Rows[0]["SMTPSeverName"].ToString();
                        // A DBNull or non-numeric port makes Convert.ToInt32 throw, which ends in
                        // the catch block with false.
                        oEmailDataSource.ED_SMTPPortNo = Convert.ToInt32(ReadEmailSettingsDT.Rows[0]["SMTPPortNo"]);
                        oEmailDataSource.ED_SenderName = ReadEmailSettingsDT.Rows[0]["SenderName"].ToString();
                        oEmailDataSource.ED_SenderEmail = ReadEmailSettingsDT.Rows[0]["SenderEmail"].ToString();
                        oEmailDataSource.Ed_ProductCode = _ProductType.ToString();
                        oEmailDataSource.Ed_DealType = _Dealtype.ToString();
                        oEmailDataSource.Ed_DealSubtype = DealSubType.ThreasholdLimit.ToString();
                        oEmailDataSource.Ed_ProductCode = _ProductType.ToString();
                        oEmailDataSource.ED_DealNo = _Deal_No;
                        oEmailDataSource.ED_DataType = _DataType.ToString();
                        oEmailDataSource.Ed_Email_Setting_ID = EmailSettingName.ToString();
                        oEmailDataSource.ED_EmailAlertName = ReadEmailSettingsDT.Rows[0]["EmailAlertName"].ToString();
                        oEmailDataSource.ED_EmailGroupTo = ReadEmailSettingsDT.Rows[0]["EmailGroupTO"].ToString();
                        oEmailDataSource.ED_EmailGroupCC = ReadEmailSettingsDT.Rows[0]["EmailGroupCC"].ToString();
                        oEmailDataSource.ED_EmailGroupBCC = ReadEmailSettingsDT.Rows[0]["EmailGroupBCC"].ToString();
                        // Only an exact "Y" turns authentication or SSL on. "y", "Yes", blank or
                        // DBNull all give false.
                        oEmailDataSource.ED_UserAuthentication = (ReadEmailSettingsDT.Rows[0]["UserAuthentication"].ToString() == "Y" ? true : false);
                        oEmailDataSource.ED_IsSSL = (ReadEmailSettingsDT.Rows[0]["IsSSL"].ToString() == "Y" ? true : false);
                        oEmailDataSource.ED_TS_ID = "";
                        oEmailDataSource.ED_Template_ID = ReadEmailSettingsDT.Rows[0]["template_id"].ToString();
                        oEmailDataSource.ED_EmailTemplatePath = ReadEmailSettingsDT.Rows[0]["TemplateFullPath"].ToString();
                        oEmailDataSource.ED_Subject = Email_Subject.Trim();
                        oEmailDataSource.Ens_ID = "0";
                        // The entity id stored in the record comes from the settings row, not from
                        // the Entity_ID argument. The mapping and recipient lookups below use this
                        // row value, while GetEntityDetails uses the argument.
                        oEmailDataSource.Entity_ID = Convert.ToInt32(ReadEmailSettingsDT.Rows[0]["entity_id"]);
                        string strenc = ReadEmailSettingsDT.Rows[0]["UserPAssword"].ToString();
                        // FromBase64String throws FormatException when the stored value is not
                        // valid Base64, so such a row ends in the catch block before the password
                        // is decrypted.
                        byte[] tobytes = System.Convert.FromBase64String(ReadEmailSettingsDT.Rows[0]["UserPAssword"].ToString());

                        // The password is obtained from the trimmed SMTP server name and the
                        // stored value. An empty result is treated as failure, but processing
                        // continues so the failure reason can be recorded with the rest of the
                        // send.
                        EmailPassword = GetUserEncryptedPassword(oEmailDataSource.ED_SMTPSeverName.ToString().Trim(), strenc);
                        oEmailDataSource.ED_UserPAsswordNonPublic = EmailPassword;
                        // On failure the displayed password stays empty and a reason is queued. On
                        // success only a mask is kept in ED_UserPAssword, and the usable value
                        // lives in ED_UserPAsswordNonPublic.
                        if (EmailPassword == "")
                        {
                            oEmailDataSource.ED_UserPAssword = "";
                            strFailureReasons.Append("User password is not valid,");
                            Logit.LogErrorMessage("SendEmailForThresholdCheckS : User password not decrypted, please check email setup screen for user password.");
                        }
                        else
                        {
                            oEmailDataSource.ED_UserPAssword = "*******";
                        }
                        // Email_Show_Limited_Log must be exactly "N" for the detailed password,
                        // recipient and sender log lines. Any other value suppresses them.
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("SendEmailForThresholdCheckS : User password decrypted successfully to send email ");
                        }
                        // The SMTP client is set up before the entity check and body check, so
                        // these values are already applied even when those checks return false.
                        InitializeSMTPObject(ref SmtpServer, oEmailDataSource, strFailureReasons);
                        TempEmailAlterName = EmailAlertName;
                        DataTable dt_EntityDetail = new DataTable("dtEnityDetails");
                        // Entity details are only tested for existence here. Zero rows stops the
                        // send with false, and no column of the table is read.
                        dt_EntityDetail = clsDB.GetEntityDetails(Convert.ToInt32(Entity_ID), Email_Show_Limited_Log);
                        if (dt_EntityDetail.Rows.Count == 0)
                        {
                            Logit.LogInformationMessage("GetEntityDetails return 0 rows. entity provide by email batch service is not found in entity master table.");
                            return false;
                        }

                        strHtmlBody = new System.Text.StringBuilder();
                        strSubject1 = new System.Text.StringBuilder();
                        // Email_Body is trimmed before the length check. A body of only whitespace
                        // becomes empty and returns false below, and a null body throws and
                        // returns false through the catch block.
                        strHtmlBody.Append(Email_Body.ToString().Trim());

                        if (strHtmlBody.Length == 0)
                        {
                            Logit.LogInformationMessage("SendEmailForThresholdCheckS : Email body is not generated by docgen service, email not send.");
                            return false;
                        }
                        else
                        {
                            Logit.LogDebugMessage("Mail body found or created by docgen");
                            // Despite their names, strSubject1 holds the body text and strBody1
                            // holds the subject text. The assignments below rely on that pairing.
                            strSubject1.Append(strHtmlBody.ToString());
                            str_MsgSubject = oEmailDataSource.ED_Subject;
                            strBody1 = new System.Text.StringBuilder();
                            strBody1.Append(Email_Subject.Trim());
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str_MsgSubject);
                            if (strBody1.ToString() == "" && strSubject1.ToString() == "")
                            {
                                mail.Subject = "Email subject is not define.";
                                mail.Body = "Email body is not define.";
                                oEmailDataSource.ED_EmailSubject = "Email subhect is not define.";
                                oEmailDataSource.ED_EmailBody = "Email body is not define.";
                            }
                            else
                            {
                                oEmailDataSource.ED_EmailSubject = strBody1.ToString();
                                // Line breaks differ between copies. The record's body and the
                                // mail subject get "<br/>" in place of each "\n", while the mail
                                // body keeps raw newlines and the record's subject keeps the plain
                                // subject. For example, body "Limit\nBreached" is stored as
                                // "Limit<br/>Breached" but sent as typed.
                                oEmailDataSource.ED_EmailBody = strSubject1.ToString().Replace("\n", "<br/>");
                                mail.Subject = strBody1.ToString().Replace("\n", "<br/>");
                                mail.Body = strSubject1.ToString();
                            }
                            // A comma separates both group identifiers in the mapping columns and
                            // addresses inside each Email_id value.
                            char[] splitter = { ',' };
                            strMsgSubject = string.Empty;
                            strMsgBody = string.Empty;
                            oEmailDataSource.ED_FailureReasons = "";
                            // The customer value is looked up once from the deal number and type,
                            // then reused for every To, CC and BCC group lookup.
                            string CustPAN = clsDB.GetCustomerPanUsingDealOrderID(_Deal_No, _Dealtype);

                            DataTable dtEmailGroup = new DataTable("dtCustomerEmailGroup");
                            DataTable dtEmailMapping = new DataTable("EmailGroupMapping");
                            // The group mapping is keyed by setting name, the alert name taken
                            // from the settings row, template id and the row's entity id. Only its
                            // first row is read below.
                            dtEmailMapping = clsDB.GetEmailGroupMapping(oEmailDataSource.ED_EmailSettingName, oEmailDataSource.ED_EmailAlertName, oEmailDataSource.ED_Template_ID, oEmailDataSource.Entity_ID.ToString());

                            DataTable dtToCCBccPosition = new DataTable("dtToCCBccPosition");
                            System.Text.StringBuilder strEmailID = new System.Text.StringBuilder();
                            // Runs once per settings row, but each pass reads mapping row 0 and
                            // appends to the same mail recipient lists and the same address
                            // builder.
                            for (int k = 0; k < ReadEmailSettingsDT.Rows.Count; k++)
                            {
                                if (dtEmailMapping.Rows.Count > 0)
                                {
                                    string[] aEmailIdentifierTo, aEmailIdentifierCC, aEmailIdentifierBCC;
                                    string[] aEmail = null;
                                    //To Email Group///////////////////////////////////////////////
                                    aEmailIdentifierTo = dtEmailMapping.Rows[0]["EmailGroupTo"].ToString().Split(splitter);
                                    // Split never returns an empty array, so this test always
                                    // passes. An empty EmailGroupTo column yields one empty
                                    // identifier, which is still looked up. Identifiers are
                                    // trimmed and upper-cased first, so " cust , rm" becomes
                                    // lookups for "CUST" and "RM".
                                    if (aEmailIdentifierTo.Length > 0)
                                    {
                                        for (short iIdentifier = 0; iIdentifier < aEmailIdentifierTo.Length; iIdentifier++)
                                        {
                                            // Returns the customer's rows for this group
                                            // identifier. Each row's Email_id may itself hold
                                            // several comma-separated addresses.
                                            dtEmailGroup = clsDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustPAN, aEmailIdentifierTo[iIdentifier].ToString().Trim().ToUpper(), _Deal_No, oEmailDataSource.Ed_DealType, oEmailDataSource.Entity_ID.ToString(), oEmailDataSource.ED_EmailAlertName);
                                            if (dtEmailGroup.Rows.Count > 0)
                                            {
                                                for (int i_EmailIdentifier = 0; i_EmailIdentifier < dtEmailGroup.Rows.Count; i_EmailIdentifier++)
                                                {
                                                    aEmail = dtEmailGroup.Rows[i_EmailIdentifier]["Email_id"].ToString().Split(splitter);
                                                    if (aEmail.Length > 0)
                                                    {
                                                        for (int i_Email = 0; i_Email < aEmail.Length; i_Email++)
                                                        {
                                                            // Only addresses that pass IsValidEmail reach the
                                                            // MailMessage and the logged list. Invalid entries
                                                            // are logged and skipped without stopping the loop.
                                                            if (IsValidEmail(aEmail[i_Email].ToString().Trim()))
                                                            {
                                                                mail.To.Add(aEmail[i_Email].ToString().Trim());
                                                                strEmailID.Append(aEmail[i_Email].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                {
                                                                    Logit.LogInformationMessage(" To email ids added in mail object: " + aEmail[i_Email].ToString().Trim());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("1No valid TO email id found for email identifier " + aEmailIdentifierTo[iIdentifier].ToString());
                                                            }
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
                                                Logit.LogInformationMessage("2No valid TO email id found for email identifier " + aEmailIdentifierTo[iIdentifier].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + ReadEmailSettingsDT.Rows[k]["emailalertname"].ToString() + "-" + dtEmailMapping.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    if (strEmailID.Length > 0 && strEmailID.ToString().EndsWith(","))
                                    {
                                        oEmailDataSource.ED_EmailIDTO = strEmailID.ToString().Substring(0, strEmailID.ToString().LastIndexOf(","));
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for To ");
                                    }

                                    //CC Email Group///////////////////////////////////////////////
                                    strEmailID = new System.Text.StringBuilder();
                                    aEmail = null;
                                    // CC repeats the To steps using the EmailGroupCC column and
                                    // mail.CC, with a fresh builder so the CC list holds only CC
                                    // addresses.
                                    aEmailIdentifierCC = dtEmailMapping.Rows[0]["EmailGroupCC"].ToString().Split(splitter);
                                    if (aEmailIdentifierCC.Length > 0)
                                    {
                                        for (short iIdentifier = 0; iIdentifier < aEmailIdentifierCC.Length; iIdentifier++)
                                        {
                                            // The lookup arguments match the To lookup, with the
                                            // CC group identifier trimmed and upper-cased.
                                            dtEmailGroup = clsDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustPAN, aEmailIdentifierCC[iIdentifier].ToString().Trim().ToUpper(), _Deal_No, oEmailDataSource.Ed_DealType, oEmailDataSource.Entity_ID.ToString(), oEmailDataSource.ED_EmailAlertName);
                                            if (dtEmailGroup.Rows.Count > 0)
                                            {
                                                for (int i_EmailIdentifier = 0; i_EmailIdentifier < dtEmailGroup.Rows.Count; i_EmailIdentifier++)
                                                {
                                                    aEmail = dtEmailGroup.Rows[i_EmailIdentifier]["Email_id"].ToString().Split(splitter);
                                                    if (aEmail.Length > 0)
                                                    {
                                                        for (int i_Email = 0; i_Email < aEmail.Length; i_Email++)
                                                        {
                                                            if (IsValidEmail(aEmail[i_Email].ToString().Trim()))
                                                            {
                                                                mail.CC.Add(aEmail[i_Email].ToString().Trim());
                                                                strEmailID.Append(aEmail[i_Email].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                {
                                                                    Logit.LogInformationMessage(" CC email ids added in mail object: " + aEmail[i_Email].ToString().Trim());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("1No valid CC email id found for email identifier " + aEmailIdentifierCC[iIdentifier].ToString());
                                                            }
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
                                                Logit.LogInformationMessage("2No valid CC email id found for email identifier " + aEmailIdentifierCC[iIdentifier].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + ReadEmailSettingsDT.Rows[k]["emailalertname"].ToString() + "-" + dtEmailMapping.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    if (strEmailID.Length > 0 && strEmailID.ToString().EndsWith(","))
                                    {
                                        // The same trailing-comma trim as for To, stored in
                                        // ED_EmailIDCC.
                                        oEmailDataSource.ED_EmailIDCC = strEmailID.ToString().Substring(0, strEmailID.ToString().LastIndexOf(","));
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for CC ");
                                    }

                                    //BCC Email Group///////////////////////////////////////////////
                                    strEmailID = new System.Text.StringBuilder();
                                    aEmail = null;
                                    // BCC repeats the same steps using EmailGroupBCC and mail.Bcc,
                                    // again with a fresh builder.
                                    aEmailIdentifierBCC = dtEmailMapping.Rows[0]["EmailGroupBCC"].ToString().Split(splitter);
                                    if (aEmailIdentifierBCC.Length > 0)
                                    {
                                        for (short iIdentifier = 0; iIdentifier < aEmailIdentifierBCC.Length; iIdentifier++)
                                        {
                                            // The lookup arguments match the To and CC lookups,
                                            // with the BCC group identifier trimmed and
                                            // upper-cased.
                                            dtEmailGroup = clsDB.GetCustomerGroupEmailMappingUsingCustomerPan(CustPAN, aEmailIdentifierBCC[iIdentifier].ToString().Trim().ToUpper(), _Deal_No, oEmailDataSource.Ed_DealType, oEmailDataSource.Entity_ID.ToString(), oEmailDataSource.ED_EmailAlertName);
                                            if (dtEmailGroup.Rows.Count > 0)
                                            {
                                                for (int i_EmailIdentifier = 0; i_EmailIdentifier < dtEmailGroup.Rows.Count; i_EmailIdentifier++)
                                                {
                                                    aEmail = dtEmailGroup.Rows[i_EmailIdentifier]["Email_id"].ToString().Split(splitter);
                                                    if (aEmail.Length > 0)
                                                    {
                                                        for (int i_Email = 0; i_Email < aEmail.Length; i_Email++)
                                                        {
                                                            if (IsValidEmail(aEmail[i_Email].ToString().Trim()))
                                                            {
                                                                mail.Bcc.Add(aEmail[i_Email].ToString().Trim());
                                                                strEmailID.Append(aEmail[i_Email].ToString().Trim() + ",");
                                                                if (Email_Show_Limited_Log == "N")
                                                                {
                                                                    Logit.LogInformationMessage(" BCC email ids added in mail object: " + aEmail[i_Email].ToString().Trim().Trim());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Logit.LogInformationMessage("3No valid BCC email id found for email identifier " + aEmailIdentifierBCC[iIdentifier].ToString());
                                                            }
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
                                                Logit.LogInformationMessage("2No valid BCC email id found for email identifier " + aEmailIdentifierBCC[iIdentifier].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email identifier found/mapped for " + ReadEmailSettingsDT.Rows[k]["emailalertname"].ToString() + "-" + dtEmailMapping.Rows[0]["EmailGroupTo"].ToString());
                                    }
                                    if (strEmailID.Length > 0 && strEmailID.ToString().EndsWith(","))
                                    {
                                        // The same trailing-comma trim, stored in ED_EmailIDBCC.
                                        oEmailDataSource.ED_EmailIDBCC = strEmailID.ToString().Substring(0, strEmailID.ToString().LastIndexOf(","));
                                    }
                                    else
                                    {
                                        Logit.LogInformationMessage("No valid email id collection found for BCC ");
                                    }
                                    // The builder is reset so another pass of the outer loop
                                    // starts its To list empty, although the MailMessage lists
                                    // keep what earlier passes added.
                                    strEmailID = new System.Text.StringBuilder();
                                    aEmail = null;
                                }
                                else
                                {
                                    // With no mapping row no recipients are added, so the send is
                                    // later refused by the To/CC/BCC count check.
                                    Logit.LogInformationMessage("No valid email identifier found or mapped for ToO/CC/BCC for " + ReadEmailSettingsDT.Rows[0]["emailalertname"].ToString());
                                }
                            }
                            // Copies whatever reasons have been appended by this point, including
                            // any from the password check, into the record without the last comma.
                            // For example, "User password is not valid," becomes "User password is
                            // not valid". The builder is then dropped, and nothing later in this
                            // method reads it.
                            if (strFailureReasons.ToString() != "" && strFailureReasons.ToString().EndsWith(","))
                            {
                                string strFailureReason = String.Empty;
                                strFailureReason = strFailureReasons.ToString().Substring(0, strFailureReasons.ToString().LastIndexOf(","));
                                oEmailDataSource.ED_FailureReasons = strFailureReason;
                                Logit.LogInformationMessage("Failure reason found : " + strFailureReason);
                                strFailureReason = null;
                                strFailureReasons = null;
                            }


                            // The sender address must pass IsValidEmail. Otherwise the method
                            // returns false before any send is attempted, even if recipients were
                            // found.
                            if (IsValidEmail(ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString()))
                            {
                                // The display name is used only when the raw column is non-empty,
                                // and it is trimmed when applied.
                                if (ReadEmailSettingsDT.Rows[0]["SenderName"].ToString() != "")
                                {
                                    mail.From = new MailAddress(ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString(), ReadEmailSettingsDT.Rows[0]["SenderName"].ToString().Trim());
                                    if (Email_Show_Limited_Log == "N")
                                    {
                                        Logit.LogInformationMessage(" mail.From object: " + ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString() + " Sender Name " + ReadEmailSettingsDT.Rows[0]["SenderName"].ToString());
                                    }
                                }
                                else
                                {
                                    mail.From = new MailAddress(ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString());
                                    if (Email_Show_Limited_Log == "N")
                                    {
                                        Logit.LogInformationMessage(" mail.From object: " + ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString());
                                    }
                                }
                                oEmailDataSource.ED_SenderEmail = ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString();
                                oEmailDataSource.ED_SenderEmail = ReadEmailSettingsDT.Rows[0]["Senderemail"].ToString();
                            }
                            else
                            {
                                oEmailDataSource.ED_SenderEmail = "";
                                oEmailDataSource.ED_SenderEmail = string.Empty;
                                Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Senderemail email blank/Invalid.");
                                oEmailDataSource.ED_EmailStatus = Convert.ToChar("N");
                                return false;
                            }
                            // At least one recipient in any of To, CC or BCC is enough to attempt
                            // the send. For example, a message with only BCC addresses is still
                            // sent.
                            if (mail.To.Count > 0 || mail.CC.Count > 0 || mail.Bcc.Count > 0)
                            {
                                // The actual send happens in SendEmailUsingSettingThresholdLimit,
                                // which gets the configured client, the built message and the
                                // filled record. Its bool result is returned as this method's
                                // result.
                                if (SendEmailUsingSettingThresholdLimit(SmtpServer, mail, oEmailDataSource))
                                {
                                    return true;
                                }
                                else
                                {
                                    // On a failed send the record is marked "N" with a generic
                                    // reason and a fresh timestamp, and the method returns false.
                                    oEmailDataSource.ED_EmailStatus = Convert.ToChar("N");
                                    oEmailDataSource.ED_FailureReasons = "Email sending error, please check setting";
                                    oEmailDataSource.ED_Date = Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                    return false;
                                }
                            }
                            else
                            {
                                // With no recipients the record is marked "N" with a reason naming
                                // To/CC/BCC, and the method returns false without calling the
                                // sender.
                                oEmailDataSource.ED_EmailStatus = Convert.ToChar("N");
                                oEmailDataSource.ED_FailureReasons = "To/CC/BCC email id not found to send email";
                                oEmailDataSource.ED_Date = Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                return false;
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
                // Any exception from lookups, conversions, decryption, MailAddress construction or
                // the send is logged with its full text and turned into false, so callers never
                // see an exception from this method.
                Logit.LogErrorMessage("SendEmailUsingEmailSettingS : " + ex.ToString());
                return false;
            }
            finally
            {
                // Runs after every return and after the catch block, so the settings table and
                // record references are cleared on all exit paths.
                ReadEmailSettingsDT = null;
                oEmailDataSource = null;
            }
        }
    }
}
