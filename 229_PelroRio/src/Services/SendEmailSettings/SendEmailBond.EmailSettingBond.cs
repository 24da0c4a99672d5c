/*
 * Builds and sends one notification email for a bond deal from a stored email setting, then
 * records the outcome as a row in a monitor table. The method works in a fixed order. It
 * normalises the caller's flags and loads the setting rows for the alert. It then reads entity
 * config values, fills a MonitorTableParameter from setting row 0 and configures the SmtpClient.
 * After that it loads and expands a template, optionally attaches files, turns recipient group
 * identifiers into addresses, sets the sender and hands the message to
 * SendEmailUsingSettingCustomerDashboard. Each stage that fails sets status "N" and its failure
 * reasons on the monitor object and writes it through InsertIntoMonitor_ForDocgen before
 * returning. Reasons from every stage build up in one comma-separated StringBuilder, while
 * exceptions go to a catch block that writes a history row instead.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Text;
using PelroRio.DataContracts.SendEmailSettings;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {


        #region Bond Email Functions
        /// <summary>
        /// Sends one notification email for a bond deal using the named email setting and alert,
        /// and writes the outcome to the monitor table. It returns false on every early exit. After
        /// a successful send, true means the monitor row was also written. When the send helper
        /// reports failure, the result is false.
        /// </summary>
        public bool SendEmailUsingEmailSettingBond(string EmailSettingName, string EmailAlertName,
                                                 string _Deal_No, DealType _Dealtype, string DealSubType, DataType _DataType, ProductType _ProductType,
                                                    long Entity_ID, string AttachmentFullPath, string ENS_ID, string Ens_Misc1, string ENS_Misc2, NDLib.Core.Com.Logger Logit, string _Use_Email_Limit_Counter, string _Email_Show_Limited_Log
                                                    , string ens_misc8, string ens_misc9,string  ens_misc10)
        {
            // These tables and the monitor object are declared outside the try block so that the
            // finally block can dispose or clear them. That cleanup runs whichever return or
            // exception ends the call.
            DataTable dtReadEmailSettings = null;
            DataTable dtGroupEmailIDs = null;
            DataTable dtGroupCustomerEmailMapping = null;
            MonitorTableParameter stcParaMonitor = null;

            // This variable holds only the most recently created attachment. Every attachment is
            // also added to mail.Attachments, and this last one is passed to the send helper as a
            // separate argument.
            Attachment attachment = null;
            // These are instance fields, not locals, so each call resets them here and the finally
            // block clears them again. Concurrent calls on the same object would share them.
            strUseTestedLogic = "";
            strUseAnonyMouseAuthenticationForEmail = "";
            strUseCRDForEmail = "";
            string strEmailAlertName = string.Empty;

            string FilePath = string.Empty;
            string sBasicConfigPath = string.Empty;
            string sEntityWiseConfigPath = string.Empty;

            // After the ReadTemplateFile call, these two builders hold the text used for the
            // subject and the body. They are created inside the try block.
            StringBuilder strbAllErrors = null;
            StringBuilder strbAllWarning = null;

            // The client is created empty here. InitializeSMTPObject receives it by ref later and
            // may replace it, so code after that call must use the variable and not an earlier
            // copy.
            SmtpClient client = null;
            MailMessage mail = null;
            SendEmailSettingBond_DB objSendEmailSettingBond_DB = null;
            byte[] strbBodyBytes = null;
            Byte[] aBytes = null;
            DataTable dtAttachment = null;
            // This value is decided once from a global config value. It is then passed to every
            // RestrictDomainName call for TO, CC and BCC addresses alike.
            bool RestrictDomain = false;
            DataTable dtRestrictDominName = null;

            // Each stage appends a reason followed by a comma. Before the builder is stored in
            // ED_FailureReasons, it is passed through RemoveCommaFromString.
            StringBuilder strbFailureReasons = null;
            // The value stays "N" for the whole call and is passed unchanged to the send helper.
            string Chk_log = "N";
            // The configured retry count is kept as text. It is compared with ens_misc8 only when
            // a generated attachment document is missing.
            string strEmailRetryCount ="";
            
            try
            {


                // The flag becomes "Y" or "N". The match is case-sensitive, so "yes" or "y" from
                // the caller becomes "N".
                if (_Use_Email_Limit_Counter=="YES" || _Use_Email_Limit_Counter =="Y")
                {
                    Use_Email_Limit_Counter = "Y" ;               
                }
                else
                {
                    Use_Email_Limit_Counter = "N";
                }


                // The same normalisation applies here. "N" turns on the detailed information
                // logging below.
                if (_Email_Show_Limited_Log =="YES" || _Email_Show_Limited_Log =="Y")
                {
                    Email_Show_Limited_Log = "Y" ;               
                    }
                else
                {
                    Email_Show_Limited_Log = "N";
                }


                // From here on, the builders, client, message and monitor object exist, so every
                // early return below has non-null objects to fill and write.
                strbAllErrors = new StringBuilder();
                strbAllWarning = new StringBuilder();
                client = new SmtpClient();
                mail = new MailMessage();
                stcParaMonitor = new MonitorTableParameter();
                string strTempPath = System.IO.Path.GetTempPath();

                #region Initialization
                strbFailureReasons = new StringBuilder();


                
                // With detailed logging on, the start time and the setting name are logged first.
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("Function SendEmailUsingEmailSettingBond starts on " + System.DateTime.Now.ToString() + " Email Setting Name : " + EmailSettingName);
                }
                
                // This line runs whatever the limited-log flag is, so the two normalised values
                // always reach the log.
                Logit.LogInformationMessage("bond-Email_Show_Limited_Log: " + Email_Show_Limited_Log + "bond-Use_Email_Limit_Counter: " + Use_Email_Limit_Counter);


                // An empty retry counter becomes "0" so that Convert.ToInt32 in the
                // missing-document branch does not throw. A non-numeric value would still throw
                // and end in the catch block.
                if (ens_misc8 == "")
                {
                    ens_misc8 = "0";
                }

                Logit.LogInformationMessage("ens_misc8: " + ens_misc8);

                // This DB helper runs the settings, recipient and attachment queries for the rest
                // of the call. The attachment branch replaces it with a fresh instance.
                objSendEmailSettingBond_DB = new SendEmailSettingBond_DB(Logit, LoginId);
                // This is called on the fresh monitor object before any of its fields are set
                // below. The early-exit branches therefore start from whatever state it leaves.
                InitilizeMonitorObject(stcParaMonitor, Logit);
             
                // Each returned row is one matching setting. Most values below come from row 0
                // only.
                dtReadEmailSettings = objSendEmailSettingBond_DB.GetEmailSettingsForEmailAlertName(_Deal_No, EmailSettingName, EmailAlertName, _Dealtype.ToString(), Entity_ID, Email_Show_Limited_Log);

                #endregion

                #region Check Condition
                // When no setting matches, a monitor row is written only if the limit counter flag
                // is "Y". Otherwise the method just returns false.
                if (dtReadEmailSettings.Rows.Count == 0)
                {

                    Logit.LogInformationMessage("dtReadEmailSettings " + dtReadEmailSettings.Rows.Count.ToString());

                    Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : Email setting or mapping not found for deal number  " + _Deal_No + " and email alert name " + EmailAlertName + " and deal type " + _Dealtype.ToString() + " Email not send.");
                    // These fields let the monitor row say which request failed: the alert, the
                    // deal, the deal type and the ENS id.
                    stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                    stcParaMonitor.ED_EmailAlertName = EmailAlertName;
                    stcParaMonitor.ED_DealNo = _Deal_No;
                    stcParaMonitor.Ed_DealType = _Dealtype.ToString() ;
                    stcParaMonitor.Ens_ID = ENS_ID;

                    // Use_Email_Limit_Counter was already normalised to "Y" or "N" above. Only the
                    // "Y" comparison can match here, because "Y".ToUpper() is still "Y".
                    if(Use_Email_Limit_Counter.ToUpper() == "YES" || Use_Email_Limit_Counter.ToUpper() == "Y")
                    {
                        Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : Email events mapping not found in email setup table.");
                        stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                        stcParaMonitor.Ed_data_type = "";
                        stcParaMonitor.ED_EmailFileAttachment = "";
                        stcParaMonitor.ED_FailureReasons = "Email event not found in email setup";
                        strbFailureReasons.Append("Email event not found in email setup").Append(",").ToString();

                        stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        stcParaMonitor.ED_EmailStatus = System.Convert.ToChar("N");
                        stcParaMonitor.ED_TS_ID =  ENS_ID; 
                        // The reason builder holds exactly one entry at this point. The stored
                        // reason is therefore that single message after RemoveCommaFromString
                        // processes it.
                        stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);
                        // Every branch under this insert returns false, so the outcome of the
                        // insert does not change what the caller receives.
                        if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                        {
                            if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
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
                    
                    return false;
                }
                #endregion

                // The variable is declared here but set only inside the row-count branch, from the
                // result of GetUserEncryptedPassword.
                string strUserEncryptedPassword = string.Empty;

                // The entity id from the setting row replaces the caller's Entity_ID. Every later
                // entity-level config lookup uses this value.
                stcParaMonitor.Entity_ID = Convert.ToInt64(dtReadEmailSettings.Rows[0]["entity_id"].ToString());
                


                // Entity_ID is a by-value parameter, so this assignment changes only the local
                // copy. The caller's variable keeps its original value.
                Entity_ID = Convert.ToInt64(stcParaMonitor.Entity_ID);

                Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No + ", Entity_ID is set : " + Entity_ID.ToString());

                #region Basic Setting

                // The value goes into an instance field rather than a local. Unlike the three
                // per-entity flags read after it, the finally block does not clear it.
                UseEmailDefaultCredential = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEmailDefaultCredential", Entity_ID, "");
                // The retry count is read at entity 0 rather than per entity. If it is not
                // configured, it defaults to 2.
                strEmailRetryCount = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("cfg_EmailRetryCount", 0, "");
                // The default applies only to an empty string. A non-numeric value is kept and
                // would make Convert.ToInt32 throw if the missing-document branch is reached.
                if (strEmailRetryCount == "")
                {
                    strEmailRetryCount = "2";
                }
                // These three per-entity flags also go into instance fields. The finally block
                // resets them to empty, so a later call cannot inherit them.
                strUseTestedLogic = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseTestedLogic", Entity_ID, "");
                strUseAnonyMouseAuthenticationForEmail = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseAnonyMouseAuthenticationForEmail", Entity_ID, "");
                strUseCRDForEmail = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseCRDForEmail", Entity_ID, "");
                // Both style fields are reset to empty on every call before the template is read.
                EmailHeaderStyle = "";
                EmailBodyStyle = "";

                Logit.LogInformationMessage("Config value - UseEmailDefaultCredential : " + UseEmailDefaultCredential + ", UseEmailDefaultCredential : " + UseEmailDefaultCredential + ", UseAnonyMouseAuthenticationForEmail : " + strUseAnonyMouseAuthenticationForEmail + ", UseCRDForEmail : " + strUseCRDForEmail);

                if (dtReadEmailSettings.Rows.Count > 0)
                


                {
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingBond : Email setting found " + dtReadEmailSettings.Rows.Count.ToString());
                    }

                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingBond : Email setting table read successfully on " + System.DateTime.Now.ToString());
                    }

                    // Formatting the time and parsing it back keeps only whole seconds, in 12-hour
                    // form with AM/PM. The parse uses the current culture.
                    stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                    // Each column name here must match what GetEmailSettingsForEmailAlertName
                    // returns. A missing column makes the DataRow indexer throw, which ends in the
                    // catch block.
                    stcParaMonitor.ED_EmailSettingName = dtReadEmailSettings.Rows[0]["SettingName"].ToString();
                    stcParaMonitor.ED_SMTPSeverName = dtReadEmailSettings.Rows[0]["SMTPSeverName"].ToString();
                    // A DBNull port value makes Convert.ToInt32 throw InvalidCastException, so the
                    // call goes to the catch block with no monitor insert.
                    stcParaMonitor.ED_SMTPPortNo = Convert.ToInt32(dtReadEmailSettings.Rows[0]["SMTPPortNo"]);
                    stcParaMonitor.ED_SenderName = dtReadEmailSettings.Rows[0]["SenderName"].ToString();
                    stcParaMonitor.ED_SenderEmail = dtReadEmailSettings.Rows[0]["SenderEmail"].ToString();
                    stcParaMonitor.Ed_ProductCode = _ProductType.ToString();
                    stcParaMonitor.Ed_DealType = _Dealtype.ToString();
                    // DealSubType is already a string, so ToString returns it unchanged. A null
                    // DealSubType would throw a NullReferenceException here.
                    stcParaMonitor.Ed_DealSubtype = DealSubType.ToString();
                    stcParaMonitor.Ed_ProductCode = _ProductType.ToString();
                    stcParaMonitor.ED_DealNo = _Deal_No;
                    stcParaMonitor.ED_DataType = _DataType.ToString();
                    // Ed_Email_Setting_ID takes the caller's setting name, while
                    // ED_EmailSettingName above takes the name from the setting row.
                    stcParaMonitor.Ed_Email_Setting_ID = EmailSettingName.ToString();
                    stcParaMonitor.ED_EmailAlertName = dtReadEmailSettings.Rows[0]["EmailAlertName"].ToString();
                    // The group columns hold comma-separated identifiers and are only recorded
                    // here. The recipient stage reads its identifiers from GetEmailGroupMapping
                    // instead.
                    stcParaMonitor.ED_EmailGroupTo = dtReadEmailSettings.Rows[0]["EmailGroupTO"].ToString();
                    stcParaMonitor.ED_EmailGroupCC = dtReadEmailSettings.Rows[0]["EmailGroupCC"].ToString();
                    stcParaMonitor.ED_EmailGroupBCC = dtReadEmailSettings.Rows[0]["EmailGroupBCC"].ToString();
                    // Only an exact "Y" turns these on. Any other value, including "y", means
                    // false.
                    stcParaMonitor.ED_UserAuthentication = dtReadEmailSettings.Rows[0]["UserAuthentication"].ToString() == "Y" ? true : false;
                    stcParaMonitor.ED_IsSSL = dtReadEmailSettings.Rows[0]["IsSSL"].ToString() == "Y" ? true : false;
                    // ED_TS_ID and Ens_ID both hold the caller's ENS id.
                    stcParaMonitor.ED_TS_ID = ENS_ID;
                    stcParaMonitor.ED_Template_ID = dtReadEmailSettings.Rows[0]["template_id"].ToString();
                    stcParaMonitor.ED_EmailTemplatePath = dtReadEmailSettings.Rows[0]["TemplateFullPath"].ToString();
                    stcParaMonitor.Ens_ID = ENS_ID;
                    // This repeats the entity id assignment made before the config reads, so
                    // Entity_ID keeps the same value from that point on.
                    stcParaMonitor.Entity_ID = Convert.ToInt64(dtReadEmailSettings.Rows[0]["entity_id"].ToString());
                    Entity_ID = Convert.ToInt64(stcParaMonitor.Entity_ID);
                    // This instance field holds a single row pairing the deal number with the ENS
                    // id. It is disposed in the finally block.
                    dtReferance_Number = new DataTable("dtReferance_Number");
                    dtReferance_Number.Columns.Add("DEAL_NO", System.Type.GetType("System.String"));
                    dtReferance_Number.Columns.Add("ENS_ID", System.Type.GetType("System.String"));
                    // RestrictedEmail starts empty. Each well-formed address that the domain check
                    // rejects is added to it with a trailing comma.
                    stcParaMonitor.RestrictedEmail = "";
                    stcParaMonitor.ED_UserName = dtReadEmailSettings.Rows[0]["UserName"].ToString();
                    DataRow dr = dtReferance_Number.NewRow();
                    dr["DEAL_NO"] = stcParaMonitor.ED_DealNo;
                    dr["ENS_ID"] = stcParaMonitor.Ens_ID;
                    dtReferance_Number.Rows.Add(dr);
                    dr = null;

                    // This column name is cased differently from the others, as are "settingname",
                    // "Senderemail" and "emailalertname" further down. DataColumnCollection falls
                    // back to a case-insensitive match, so they still resolve.
                    string stdUserPassWord = dtReadEmailSettings.Rows[0]["UserPAssword"].ToString();
                    // The stored password is passed to GetUserEncryptedPassword together with the
                    // trimmed SMTP server name. Its result goes only into the non-public field.
                    // The visible field shows a mask, or stays empty if the result is empty.
                    strUserEncryptedPassword = GetUserEncryptedPassword(stcParaMonitor.ED_SMTPSeverName.ToString().Trim(), stdUserPassWord, Logit);
                    stcParaMonitor.ED_UserPAsswordNonPublic = strUserEncryptedPassword;

                    if(strUserEncryptedPassword == "")
                    {
                        stcParaMonitor.ED_UserPAssword = "";
                    }
                    else
                    {
                        stcParaMonitor.ED_UserPAssword = "*******";
                    }

                    if (Email_Show_Limited_Log == "N")
                    {
                        // Only this confirmation is logged. The password itself is never written
                        // to the log in this method.
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingBond : User password decrypted successfully to send email ");
                    }

                    #endregion
                    

                    
                    #region SmtpClient object value setting
                    // This call reads the SMTP server, port, SSL and credential values filled in
                    // above, so it must stay after them.
                    InitializeSMTPObject(stcParaMonitor, strbFailureReasons, ref client, Logit);
                    #endregion

                                                            
                    // The caller's alert name is stored in the TempEmailAlterName instance field
                    // before the template and attachment helpers run.
                    TempEmailAlterName = EmailAlertName;


                    #region Template Reading and Replacing Tag
                    Logit.LogInformationMessage("Template tag reading logic starts.... " + System.DateTime.Now.ToString());

                    // A value of 1 means the template file path is not used. In that case the
                    // template bytes stored in the setting row are read instead.
                    int TemplateFlag = 0;
                        /********** get path from Email setting *********/


                        strEmailAlertName = dtReadEmailSettings.Rows[0]["TemplateFullPath"].ToString().Trim();


                        /************ get path from basic config *****************/

                        sBasicConfigPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EmailFileUploadTemplatePath", 0, "").ToString().Trim();

                        /************ get path from Entity Config ****************/

                        sEntityWiseConfigPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance()
                            .GetConfigValue("Email_ConfigPathEntitywise", long.Parse(dtReadEmailSettings.Rows[0]["entity_id"]
                            .ToString()), "").ToString().Trim();



                        // The file is used only when all three parts are present: the template
                        // name, the global base path and the entity folder. An entity folder of
                        // "N" counts as absent.
                        if (strEmailAlertName == "")
                        {
                            // The missing-name check comes first. When several parts are absent,
                            // only this message is logged.
                            Logit.LogErrorMessage("File Name does not exist in the Email Setting. Byte Array from the database will be used.");
                            TemplateFlag = 1;
                        }
                        else if (sBasicConfigPath == "")
                        {
                            Logit.LogErrorMessage("Basic config does not contain a path. Byte Array from the database will be used.");
                            TemplateFlag = 1;
                        }
                        else if(sEntityWiseConfigPath == "" || sEntityWiseConfigPath == "N")
                        {
                            Logit.LogErrorMessage("Entity config path for this entity does not exist. Byte Array from the database will be used.");
                            TemplateFlag = 1;
                        }
                        else
                        {
                            // Flag 0 only makes the file path eligible. The file must still exist
                            // for it to be used below.
                            TemplateFlag = 0;
                        }

                        // The path is built even when TemplateFlag is 1, but it is then only
                        // logged and passed on. For example, base "D:\T", entity folder "E1" and
                        // name "a.htm" give "D:\T\E1\a.htm".
                        FilePath = sBasicConfigPath + @"\" + sEntityWiseConfigPath + @"\" + strEmailAlertName;

                        Logit.LogInformationMessage("Template full path - " + FilePath);




                        // When TemplateFlag is 1, File.Exists is still evaluated but the flag
                        // keeps the file out. When the flag is 0 and the file does not exist,
                        // control also falls through to the database bytes.
                        if (File.Exists(FilePath) && TemplateFlag == 0)
                        {
                            Logit.LogInformationMessage("Template full path exists - " + FilePath);

                            // The whole template is loaded into memory. A read error throws and
                            // goes to the catch block rather than to the database fallback.
                            aBytes = File.ReadAllBytes(FilePath);

                                // An existing but empty file is a failure. It does not fall back
                                // to the database bytes.
                                if (aBytes.Length == 0)
                                {
                                    Logit.LogErrorMessage("aBytes.Length == 0 ,Template file is empty.");
                                    stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                                    stcParaMonitor.Ed_data_type = "";
                                    stcParaMonitor.ED_EmailFileAttachment = "";
                                    stcParaMonitor.ED_FailureReasons = "Email template file present on path but it is empty or not readable.";
                                    strbFailureReasons.Append("Email template file present on path but it is empty or not readable.").Append(",").ToString();

                                    stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                    stcParaMonitor.ED_EmailStatus = System.Convert.ToChar("N");
                                    stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                                    // The status was set to "N" just above, so this path returns
                                    // false whether or not the insert succeeds.
                                    if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                                    {
                                        if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                    // This return is reached when the monitor insert itself fails.
                                    return false;
                                }
                        }
                        else if (dtReadEmailSettings.Rows[0]["Verify_File_Image"].ToString() != "")
                        {
                            // The cast expects the column to hold a byte array. Any other type
                            // throws InvalidCastException, which is handled in the catch block.
                            aBytes = (byte[])dtReadEmailSettings.Rows[0]["Verify_File_Image"];
                            Logit.LogInformationMessage("Template file byte array read from database.");
                        }
                        else
                        {
                            // This branch means there is neither a usable file nor stored bytes,
                            // so no subject or body can be built.
                            Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : Email template not save or found in database i.e. template binary file not present in database.");
                            stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                            stcParaMonitor.Ed_data_type = "";
                            stcParaMonitor.ED_EmailFileAttachment = "";
                            stcParaMonitor.ED_FailureReasons = "Email template binary file not found in path or database.";
                            strbFailureReasons.Append("Email template binary file not found in path or database.").Append(",").ToString();

                            stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            stcParaMonitor.ED_EmailStatus = System.Convert.ToChar("N");
                            stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                            // As in the empty-file case, the status is "N", so this write leads to
                            // false whatever the insert returns.
                            if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                            {
                                if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            return false;
                        }

                        // These two values are passed to ReadTemplateFile by value, so they are
                        // still empty after the call.
                        string strstyle = "";

                        string strURLtemplate = "";

                        // As used below, ReadTemplateFile leaves the subject in strbAllErrors and
                        // the body in strbAllWarning, despite the names. A false result ends the
                        // call.
                        if (!ReadTemplateFile(ENS_ID, dtReadEmailSettings.Rows[0]["settingname"].ToString(), aBytes, _Deal_No, EmailSettingName, ref strbAllErrors,
                            ref strbAllWarning, Convert.ToInt64(stcParaMonitor.Entity_ID), _Dealtype.ToString(), ref strbBodyBytes, strstyle, strURLtemplate,
                            FilePath, Ens_Misc1, ENS_Misc2, EmailAlertName, Logit))

                        {
                            // This branch runs when ReadTemplateFile returns false. The method
                            // stops here with no recipients resolved and no attachments added.
                            Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : Email template replacement error occurred, email not send.");
                            System.Text.Encoding.UTF8.GetBytes("Email body not created.");
                            stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                            stcParaMonitor.Ed_data_type = "";
                            stcParaMonitor.ED_EmailFileAttachment = "";
                            stcParaMonitor.ED_FailureReasons = "Template reading/replacement logic error please check log file for more details.";
                            strbFailureReasons.Append("Template reading/replacement logic error please check log file for more details.").Append(",").ToString();

                            stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            stcParaMonitor.ED_EmailStatus = System.Convert.ToChar("N");
                            stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                            // The status is "N" again, so this insert also ends in false.
                            if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                            {
                                if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            return false;
                        }

                        Logit.LogInformationMessage("Template tag reading logic ends.... " + System.DateTime.Now.ToString());

                        #endregion

                        #region Email Subject
                        // When both the subject and body are empty, placeholder text is used and
                        // the email still goes ahead. The blank case is only recorded as a failure
                        // reason.
                        if (strbAllErrors.ToString() == "" && strbAllWarning.ToString() == "")
                        {
                            // Placeholder text keeps the message sendable. The monitor fields get
                            // their own placeholder text two lines further on.
                            mail.Subject = "Email subject is not define.";
                            mail.Body = "Email body is not define.";
                            stcParaMonitor.ED_EmailSubject = "Email subhect is not define.";
                            stcParaMonitor.ED_EmailBody = "Email body is not define.";
                            Logit.LogErrorMessage("Email subject and email body blank.");
                            // Recording the reason lets the monitor row show that the template
                            // produced nothing, even if the send later succeeds.
                            strbFailureReasons.Append("Email subject and email body blank.").Append(",").ToString();
                        }
                        else
                        {
                            stcParaMonitor.ED_EmailSubject = strbAllErrors.ToString().Trim();
                            // The monitor copy of the body has newlines turned into HTML breaks.
                            // The mail body itself is not changed this way.
                            stcParaMonitor.ED_EmailBody = strbAllWarning.ToString().Trim().Replace("\n", "<br/>");

                            // The newline replacement also applies to the subject that is sent. A
                            // two-line subject "A\nB" goes out as "A<br/>B".
                            mail.Subject = strbAllErrors.ToString().Trim().Replace("\n", "<br/>");

                            // AddLogoinBody may return a different MailMessage. Body is assigned
                            // afterwards, so the body text set here is the one sent.
                            mail = AddLogoinBody(EmailAlertName, mail, strbAllWarning, Logit, _Dealtype.ToString(), _Deal_No);
                            mail.Body = strbAllWarning.ToString();
                        }
                        #endregion

                        #region Attachment

                        // This global setting decides whether attachment documents are generated
                        // before they are fetched. Only "YES" or "Y", in any case, turns it on.
                        string strGenerateAttachment_Flag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GenerateDocgenByEmailService", 0, "");
                        Logit.LogInformationMessage("Config : " + strGenerateAttachment_Flag);

                        if (strGenerateAttachment_Flag.ToUpper() == "YES" || strGenerateAttachment_Flag.ToUpper() == "Y")
                        {
                            // Normalising to "Y" or "N" lets the attachment loop test one exact
                            // value.
                            strGenerateAttachment_Flag = "Y";
                        }
                        else
                        {
                            strGenerateAttachment_Flag = "N";
                        }

                        // The table is declared outside the IsAttach branch so it can be disposed
                        // after that branch, whether or not the branch ran.
                        DataTable dtAttachmentPassword = null;
                        // Attachments are handled only when IsAttach is "Y" after trimming, in any
                        // case.
                        if (dtReadEmailSettings.Rows[0]["IsAttach"].ToString().Trim().ToUpper() == "Y")
                        {
                            Logit.LogInformationMessage("Attachment start");
                            Boolean bolAttEventPass = false;
                            // bolAttEventPass is true when any row's Data_Value equals the alert
                            // name, ignoring case. It sends attachments through GetFilePathPath
                            // instead of the plain path.
                            dtAttachmentPassword = objSendEmailSettingBond_DB.GetAttachmentPasswordEmailEvents(stcParaMonitor.ED_EmailSettingName, EmailAlertName, _Dealtype.ToString(), stcParaMonitor.Entity_ID.ToString());

                            // for attachment
                            for (int icnt = 0; icnt < dtAttachmentPassword.Rows.Count; icnt++)
                            {
                                // The loop does not stop at the first match. Once a row has set
                                // the flag, later rows cannot clear it.
                                if (dtAttachmentPassword.Rows[icnt]["Data_Value"].ToString().ToLower() == EmailAlertName.ToLower())
                                {
                                    bolAttEventPass = true;
                                }
                            }
                           
                            Logit.LogInformationMessage("bolAttEventPass " + bolAttEventPass.ToString());


                            // A caller-supplied path list takes priority over looking up generated
                            // documents.
                            if (AttachmentFullPath != "")
                            {
                                // Caller-supplied paths are attached as given. Attachment events
                                // and the generation flag are not consulted on this route.
                                Logit.LogInformationMessage("attachment1");
                                Logit.LogInformationMessage("attachment path : " + AttachmentFullPath);
                                // Paths are separated by "|", for example "a.pdf|b.pdf" gives two
                                // files.
                                string[] fileNames = AttachmentFullPath.Split(Convert.ToChar("|"));

                                    // Each entry is handled on its own. Entries whose file is
                                    // missing are skipped, and the others are still attached.
                                    for (int i = 0; i < fileNames.Length; i++)
                                    {

                                        // File.Exists returns false for an empty entry, so
                                        // "a.pdf||b.pdf" attaches two files and logs one missing
                                        // path.
                                        if (File.Exists(fileNames[i]))
                                        {
                                            if (bolAttEventPass)
                                            {
                                                // The file's bytes and extension go to
                                                // GetFilePathPath, and the path it returns is
                                                // attached in place of the original. For
                                                // "c:\x\a.pdf" the extension passed is ".pdf".
                                                byte[] attachmentBytes = System.IO.File.ReadAllBytes(fileNames[i]);
                                                string strFullpath = GetFilePathPath(ENS_ID, fileNames[i].ToString(), attachmentBytes, System.IO.Path.GetExtension(fileNames[i]), Convert.ToInt32(stcParaMonitor.Entity_ID), _Deal_No, "", "", Logit, EmailAlertName, _Dealtype.ToString(), "");
                                                attachment = new Attachment(strFullpath);
                                                // Each attached path is added with a trailing "|",
                                                // so two files give "p1|p2|" in the monitor field.
                                                stcParaMonitor.ED_EmailFileAttachment = stcParaMonitor.ED_EmailFileAttachment + strFullpath + "|";
                                                attachmentBytes = null;
                                            }
                                            else
                                            {
                                                attachment = new Attachment(fileNames[i]);
                                                stcParaMonitor.ED_EmailFileAttachment = stcParaMonitor.ED_EmailFileAttachment + fileNames[i] + "|";
                                            }
                                            // Each existing file becomes its own Attachment, so
                                            // the shared attachment variable ends up holding the
                                            // last one.
                                            mail.Attachments.Add(attachment);
                                        }
                                        else
                                        {
                                            Logit.LogErrorMessage("Termsheet attachment path not found: " + fileNames[i]);
                                            // A missing file is skipped. The loop then carries on,
                                            // so files listed after it are still attached.
                                        }

                                    }
                                fileNames = null;

                            }
                            else
                            {
                                Logit.LogInformationMessage("attachment 3");
                                // Both tables start empty and are replaced by the lookup results
                                // below.
                                DataTable dtAttachmentEventFromEmailEvents = new DataTable("dtAttachmentEventFromEmailEvents");
                                DataTable dtEntityDetails = new DataTable("dtEnityDetails");
                                string strValue = string.Empty;
                                Logit.LogInformationMessage("attachment flag : " + dtReadEmailSettings.Rows[0]["IsAttach"].ToString());
                                // A new DB helper replaces the one created at the start. From here
                                // on, calls go through this new instance, including the recipient
                                // lookups.
                                objSendEmailSettingBond_DB = new SendEmailSettingBond_DB(Logit, LoginId);
                                // Entity details are loaded once and passed to
                                // CreateAttachmentfromEvent for every event in the loop.
                                dtEntityDetails = objSendEmailSettingBond_DB.GetEntityDetails(Convert.ToInt32(Entity_ID), Email_Show_Limited_Log);


                                // An explicit attachment event list on the setting is used before
                                // falling back to the event lookup for the deal.
                                if (dtReadEmailSettings.Rows[0]["EmailAttachmentEvent"].ToString() != "")
                                {
                                    // The loop below reads a Data_Value column from whichever
                                    // table is chosen. FillAttachmentMappedEvent must therefore
                                    // return rows with that column, like the database lookup does.
                                    dtAttachmentEventFromEmailEvents = FillAttachmentMappedEvent(dtReadEmailSettings.Rows[0]["EmailAttachmentEvent"].ToString(), Logit);


                                }
                                else
                                {
                                    // The "BOND" literal and the empty last argument limit this
                                    // lookup to bond events for the deal and alert.
                                    dtAttachmentEventFromEmailEvents = objSendEmailSettingBond_DB.GetAttachmentEventsFromEmailEvent(_Deal_No, EmailAlertName, _Dealtype.ToString(), "BOND", "");
                                }

                                if (dtAttachmentEventFromEmailEvents.Rows.Count > 0)                                   
                                {
                                    Logit.LogInformationMessage("attachment file count present in docgen image table " + dtAttachmentEventFromEmailEvents.Rows.Count.ToString());
                                    for (int i = 0; i < dtAttachmentEventFromEmailEvents.Rows.Count; i++)
                                    {
                                        if (strGenerateAttachment_Flag == "Y")
                                        {
                                            // Generation runs before the fetch so that the fetch
                                            // can find a document produced in this call.
                                            CreateAttachmentfromEvent(Logit, dtEntityDetails, stcParaMonitor, dtAttachmentEventFromEmailEvents.Rows[i]["Data_Value"].ToString(), "Appuserid", Entity_ID, _Deal_No, _Dealtype, ENS_ID);// attachment generation
                                        }
                                        
                                        // Only the first returned row is attached for each event.
                                        dtAttachment = objSendEmailSettingBond_DB.GetAttachmentFileByte_termsheet(_Deal_No, dtAttachmentEventFromEmailEvents.Rows[i]["Data_Value"].ToString(), EmailAlertName, stcParaMonitor);
                                        if (dtAttachment.Rows.Count > 0)
                                        {
                                            // Here too, the event flag decides between the
                                            // GetFilePathPath route and GetAttachmentFilePath.
                                            if (bolAttEventPass)
                                            {
                                                Logit.LogInformationMessage("use new password logic ");
                                                // The stored bytes, output path and extension from
                                                // the first tracking row go to GetFilePathPath, and
                                                // its returned path is the one attached.
                                                strValue = GetFilePathPath(ENS_ID, dtAttachment.Rows[0]["Document_Output_Path"].ToString(), (byte[])dtAttachment.Rows[0]["GeneratedFileBytes"], dtAttachment.Rows[0]["OutPutExtension"].ToString(), Convert.ToInt32(stcParaMonitor.Entity_ID), _Deal_No, "", "", Logit, EmailAlertName, _Dealtype.ToString(), "");
                                            }
                                            else
                                            {
                                                Logit.LogInformationMessage("not use new password logic or without password,as event not listed in common data ");
                                                // GetAttachmentFilePath gets the same stored bytes,
                                                // the alert name twice and the stored output path,
                                                // and returns the path to attach.
                                                strValue = GetAttachmentFilePath(Logit, (byte[])dtAttachment.Rows[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), _Deal_No, EmailAlertName, dtAttachment.Rows[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtAttachment.Rows[0]["Document_Output_Path"].ToString());
                                            }
                                            // Checking existence first lets a missing returned
                                            // path be logged and skipped instead of being handed
                                            // to the Attachment constructor.
                                            if (File.Exists(strValue))
                                            {
                                                attachment = new Attachment(strValue);
                                                mail.Attachments.Add(attachment);
                                                Logit.LogInformationMessage("Attachment file added in mail object " + i.ToString() + " = " + strValue);
                                                // The monitor field builds up the same
                                                // "|"-terminated list as the caller-path route.
                                                stcParaMonitor.ED_EmailFileAttachment = stcParaMonitor.ED_EmailFileAttachment + strValue + "|";
                                            }
                                            else
                                            {
                                                Logit.LogErrorMessage("Termsheet attachment path not found: " + strValue);
                                                // A missing generated file is skipped. The other
                                                // events are still processed.
                                            }
                                        }
                                        else
                                        {
                                            // A missing document for any event stops the whole
                                            // email with false. It is logged as a warning while
                                            // the retry counter is below the retry count (for
                                            // example 1 < 2) and as an error once it reaches it.
                                            stcParaMonitor.ED_EmailFileAttachment = "";
                                            // Both numbers are logged side by side before the
                                            // comparison, for example "counter: 1-2".
                                            Logit.LogWarningMessage("counter: " + ens_misc8 +"-"+ strEmailRetryCount);
                                            if (Convert.ToInt32(ens_misc8) < Convert.ToInt32(strEmailRetryCount))
                                            {
                                                Logit.LogWarningMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEventFromEmailEvents.Rows[i]["Data_Value"].ToString() + " Email will not send.");
                                            }
                                            else
                                            {
                                                Logit.LogErrorMessage("file byte,record not present in in docgen_tracking table not found for event : " + dtAttachmentEventFromEmailEvents.Rows[i]["Data_Value"].ToString() + " Email will not send.");
                                            }
                                            
                                            Logit.LogInformationMessage("Error email alert called for binary file format not present in docgen tracking table");
                                            Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : Email template not save or found in database i.e. template binary file not present in database.");
                                            // Two reasons are appended for this case, so the
                                            // stored text carries both messages.
                                            strbFailureReasons.Append("file byte,record not present in in docgen_tracking table not found for event.").Append(",").ToString();
                                            stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                                            stcParaMonitor.Ed_data_type = "";
                                            stcParaMonitor.ED_EmailFileAttachment = "";
                                            stcParaMonitor.ED_FailureReasons = "file byte,record not present in in docgen_tracking table";
                                            strbFailureReasons.Append("file byte,record not present in in docgen_tracking table").Append(",").ToString();
                                            stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                            stcParaMonitor.ED_EmailStatus = System.Convert.ToChar("N");
                                            stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                                            // Every outcome of this insert returns false. No part
                                            // of the email is sent when a mapped event has no
                                            // document.
                                            if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                                            {
                                                if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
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
                                    }

                                    
                                }
                                else
                                {
                                    // Having no attachment events does not stop the email. A
                                    // reason is recorded and the send continues without
                                    // attachments.
                                    Logit.LogInformationMessage("Attachment event not mapped for email events");
                                    strbFailureReasons.Append("Attachment event not mapped for email events").Append(",").ToString();
                                }


                            }// attachment full path section ends


                        }// end of is attached attempt

                        

                        // Only this table is disposed here. dtAttachment is disposed in the
                        // finally block.
                        if (dtAttachmentPassword != null)
                        {
                            dtAttachmentPassword.Dispose();
                        }

                        #endregion

                        // The same comma delimiter splits both the group identifiers and the
                        // address lists below.
                        char[] delimiters = new[] { ',' };
                        // This is cleared here because the failure reasons written later come from
                        // strbFailureReasons.
                        stcParaMonitor.ED_FailureReasons = "";


                        #region Send email to email id



                        #region if customer is not null then geting corressponding email id from mapping

                        // The customer value found from the deal turns each group identifier into
                        // actual addresses.
                        string strCustomerPan = objSendEmailSettingBond_DB.GetCustomerPanUsingDealOrderID(_Deal_No,_Dealtype);

                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("Customer : " + strCustomerPan);

                        }

                        // The three monitor recipient fields start empty. Each is filled only if
                        // at least one address of that kind is accepted.
                        stcParaMonitor.ED_EmailIDTO = "";
                        stcParaMonitor.ED_EmailIDCC = "";
                        stcParaMonitor.ED_EmailIDBCC = "";

                        // Each lookup inside the loop replaces the mapping table, so only the last
                        // result is still referenced when the finally block disposes it.
                        dtGroupCustomerEmailMapping = new DataTable("dtCustomerEmailGroup");
                        dtGroupEmailIDs = new DataTable("EmailGroupMapping");
                        // Group identifiers are looked up by setting, alert, template and entity,
                        // using values stored from setting row 0.
                        dtGroupEmailIDs = objSendEmailSettingBond_DB.GetEmailGroupMapping(stcParaMonitor.ED_EmailSettingName, stcParaMonitor.ED_EmailAlertName, stcParaMonitor.ED_Template_ID, Entity_ID);
                        // One builder is shared by TO, CC and BCC and reset after each kind. Each
                        // monitor field therefore lists only its own addresses.
                        StringBuilder strbEmailTo = new StringBuilder();

                        // This is a global setting. Only "YES" or "Y", in any case, turns on
                        // domain restriction for every recipient kind.
                        string strAllowBankDomainEmailOnly = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowBankDomainEmailOnly", 0, "");

                        if (strAllowBankDomainEmailOnly.ToString().ToUpper() == "YES" || strAllowBankDomainEmailOnly.ToString().ToUpper() == "Y")
                        {
                            RestrictDomain = true;

                            Logit.LogInformationMessage("ConfigRestrictDomainName=yes");
                        }
                        else
                        {
                            RestrictDomain = false;

                            Logit.LogInformationMessage("ConfigRestrictDomainName=false");
                        }

                        // The allowed domain list is fetched once here and passed to
                        // RestrictDomainName for every candidate address.
                        dtRestrictDominName = new DataTable("EmailGroupMapping");
                        dtRestrictDominName = objSendEmailSettingBond_DB.GetAllowRestrictDomainName(stcParaMonitor.ED_EmailSettingName, stcParaMonitor.ED_EmailAlertName, _Dealtype.ToString(), stcParaMonitor.Entity_ID.ToString());

                        // The loop runs once per setting row but always reads group row 0. With
                        // several setting rows, the same recipients are added again.
                        for (int icnt = 0; icnt < dtReadEmailSettings.Rows.Count; icnt++)
                        {
                            // When no group row exists, no recipients are added, and the
                            // recipient-count check further down writes a failure row.
                            if (dtGroupEmailIDs.Rows.Count > 0)
                            {

                                // EmailSingle is reused for every mapping row and reset between
                                // recipient kinds.
                                string[] EmailSingle = null;

                                #region To Email
                                // Without RemoveEmptyEntries, an empty TO column still gives one
                                // empty identifier. That identifier is looked up and usually ends
                                // as a failure reason.
                                string[] ToEmailArr = dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString().Split(delimiters);
                                Logit.LogInformationMessage("ToEmailArr : " + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString());
                                if (ToEmailArr.Length != 0)
                                {
                                    for (short j = 0; j < ToEmailArr.Length; j++)
                                    {

                                        // Each identifier is trimmed and upper-cased before the
                                        // lookup. For example, a TO column "RM, ops" queries "RM"
                                        // and then "OPS".
                                        dtGroupCustomerEmailMapping = objSendEmailSettingBond_DB.GetCustomerGroupEmailMappingUsingCustomerPan(strCustomerPan, ToEmailArr[j].ToString().Trim().ToUpper(), _Deal_No, stcParaMonitor.Ed_DealType,Entity_ID);
                                        if (dtGroupCustomerEmailMapping.Rows.Count > 0)
                                        {
                                            // Every mapping row returned for the identifier is
                                            // processed. A group mapped to two rows can add
                                            // addresses from both.
                                            for (int k = 0; k < dtGroupCustomerEmailMapping.Rows.Count; k++)
                                            {
                                                // A mapping row can hold several comma-separated
                                                // addresses.
                                                EmailSingle = dtGroupCustomerEmailMapping.Rows[k]["Email_id"].ToString().Split(delimiters);
                                                if (EmailSingle.Length != 0)
                                                {
                                                    for (int ii = 0; ii < EmailSingle.Length; ii++)
                                                    {


                                                        // Badly formed addresses are skipped with a reason.
                                                        // Well-formed addresses that fail the domain check
                                                        // go into RestrictedEmail and are not added.
                                                        if (IsValidEmail(EmailSingle[ii].ToString().Trim()))
                                                        {
                                                            if (RestrictDomainName(EmailSingle[ii].ToString().Trim(), RestrictDomain, dtRestrictDominName, Logit))
                                                            {


                                                                // Addresses that pass both checks are added to the
                                                                // mail and to the builder that later forms
                                                                // ED_EmailIDTO.
                                                                mail.To.Add(EmailSingle[ii].ToString().Trim());
                                                                strbEmailTo.Append(EmailSingle[ii].ToString().Trim() + ",");

                                                                Logit.LogDebugMessage(" To email ids added in mail object: " + EmailSingle[ii].ToString().Trim());
                                                            }
                                                            else
                                                            {
                                                                stcParaMonitor.RestrictedEmail = stcParaMonitor.RestrictedEmail + EmailSingle[ii].ToString().Trim() + ",";
                                                                Logit.LogInformationMessage(" RestrictDomainName email id found: " + EmailSingle[ii].ToString().Trim());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The message names the group identifier, not the
                                                            // rejected address. Each bad address in a row adds
                                                            // one reason.
                                                            Logit.LogErrorMessage("1 No valid TO email id found for email identifier " + ToEmailArr[j].ToString());
                                                            strbFailureReasons.Append("1 TO Email id format is not valid " + ToEmailArr[j].ToString()).Append(",");
                                                        }

                                                    }
                                                }
                                                else
                                                {
                                                    Logit.LogInformationMessage("To email id not found for selected type.");
                                                    strbFailureReasons.Append("1 TO Email id not found from module sp ").Append(",");
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // This is reached when the lookup for this identifier
                                            // returns no rows. The reason names the identifier so
                                            // it can be traced back to the group setup.
                                            Logit.LogErrorMessage("2 No valid TO email id found for email identifier " + ToEmailArr[j].ToString());
                                            strbFailureReasons.Append("2 No valid TO email id found for email identifier " + ToEmailArr[j].ToString()).Append(",");
                                        }
                                    }

                                }
                                else
                                {
                                    Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[icnt]["emailalertname"].ToString() + "-" + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString());
                                    strbFailureReasons.Append("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[icnt]["emailalertname"].ToString() + "-" + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString()).Append(",");
                                }
                                if (strbEmailTo.Length > 0 && strbEmailTo.ToString().EndsWith(","))
                                {
                                    stcParaMonitor.ED_EmailIDTO = strbEmailTo.ToString().Substring(0, strbEmailTo.ToString().LastIndexOf(","));
                                }
                                else
                                {
                                    // An empty TO list only logs an error here. The send can still
                                    // go ahead with CC or BCC addresses.
                                    Logit.LogErrorMessage("No valid email id collection found for To ");
                                }

                                // The builder is reset so that the CC record does not include TO
                                // addresses.
                                strbEmailTo = new StringBuilder();
                                #endregion


                                #region CC

                                EmailSingle = null;

                                // CC follows the same steps as TO. Empty identifiers from the
                                // split are kept here too.
                                string[] CCEmailArr = dtGroupEmailIDs.Rows[0]["EmailGroupCC"].ToString().Split(delimiters);
                                Logit.LogInformationMessage("CCEmailArr : " + dtGroupEmailIDs.Rows[0]["EmailGroupCC"].ToString());

                                if (CCEmailArr.Length != 0)
                                {
                                    for (short j = 0; j < CCEmailArr.Length; j++)
                                    {


                                        dtGroupCustomerEmailMapping = objSendEmailSettingBond_DB.GetCustomerGroupEmailMappingUsingCustomerPan(strCustomerPan, CCEmailArr[j].ToString().Trim().ToUpper(), _Deal_No, stcParaMonitor.Ed_DealType, Entity_ID);
                                        if (dtGroupCustomerEmailMapping.Rows.Count > 0)
                                        {
                                            for (int k = 0; k < dtGroupCustomerEmailMapping.Rows.Count; k++)
                                            {
                                                EmailSingle = dtGroupCustomerEmailMapping.Rows[k]["Email_id"].ToString().Split(delimiters);
                                                if (EmailSingle.Length != 0)
                                                {
                                                    for (int ii = 0; ii < EmailSingle.Length; ii++)
                                                    {


                                                        if (IsValidEmail(EmailSingle[ii].ToString().Trim()))
                                                        {
                                                            if (RestrictDomainName(EmailSingle[ii].ToString().Trim(), RestrictDomain, dtRestrictDominName, Logit))
                                                            {

                                                                // Accepted CC addresses go to mail.CC and to the
                                                                // shared builder, which was reset after TO.
                                                                mail.CC.Add(EmailSingle[ii].ToString().Trim());
                                                                strbEmailTo.Append(EmailSingle[ii].ToString().Trim() + ",");

                                                                Logit.LogDebugMessage(" CC email ids added in mail object: " + EmailSingle[ii].ToString().Trim());
                                                            }
                                                            else
                                                            {
                                                                stcParaMonitor.RestrictedEmail = stcParaMonitor.RestrictedEmail + EmailSingle[ii].ToString().Trim() + ",";
                                                                Logit.LogInformationMessage(" RestrictDomainName email id found: " + EmailSingle[ii].ToString().Trim());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Logit.LogErrorMessage("1 No valid CC email id found for email identifier " + CCEmailArr[j].ToString());
                                                            // An invalid CC address adds a reason that names the
                                                            // identifier it came from.
                                                            strbFailureReasons.Append("1 No valid CC email id found for email identifier " + CCEmailArr[j].ToString()).Append(",");
                                                        }

                                                    }
                                                }
                                                else
                                                {
                                                    Logit.LogErrorMessage("CC email id not found for selected type.");
                                                    strbFailureReasons.Append("1 CC Email id not found from module sp ").Append(",");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Unlike the TO branch, a CC identifier with no
                                            // mapping rows is logged at information level,
                                            // although it still adds a reason.
                                            Logit.LogInformationMessage("2 No valid CC email id found for email identifier " + CCEmailArr[j].ToString());
                                            strbFailureReasons.Append("2 No valid CC email id found for email identifier " + CCEmailArr[j].ToString()).Append(",");
                                        }
                                    }
                                }
                                else
                                {
                                    Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[icnt]["emailalertname"].ToString() + "-" + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString());
                                    strbFailureReasons.Append("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[icnt]["emailalertname"].ToString() + "-" + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString()).Append(",");
                                }

                                if (strbEmailTo.Length > 0 && strbEmailTo.ToString().EndsWith(","))
                                {
                                    stcParaMonitor.ED_EmailIDCC = strbEmailTo.ToString().Substring(0, strbEmailTo.ToString().LastIndexOf(","));
                                }
                                else
                                {
                                    Logit.LogInformationMessage("No valid email id collection found for CC ");
                                }

                                // The builder is reset again so that the BCC record starts empty.
                                strbEmailTo = new StringBuilder();
                                #endregion

                                #region BCC

                                EmailSingle = null;
                                // Unlike TO and CC, empty entries are dropped, so an empty BCC
                                // column gives no lookups. BCC problems are only logged and never
                                // added to the failure reasons.
                                string[] BCCEmailArr = dtGroupEmailIDs.Rows[0]["EmailGroupBCC"].ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                                Logit.LogInformationMessage("BCCEmailArr : " + dtGroupEmailIDs.Rows[0]["EmailGroupBCC"].ToString());

                                if (BCCEmailArr.Length != 0)
                                {
                                    for (short j = 0; j < BCCEmailArr.Length; j++)
                                    {

                                        dtGroupCustomerEmailMapping = objSendEmailSettingBond_DB.GetCustomerGroupEmailMappingUsingCustomerPan(strCustomerPan, BCCEmailArr[j].ToString().Trim().ToUpper(), _Deal_No, stcParaMonitor.Ed_DealType, Entity_ID);
                                        if (dtGroupCustomerEmailMapping.Rows.Count > 0)
                                        {
                                            for (int k = 0; k < dtGroupCustomerEmailMapping.Rows.Count; k++)
                                            {
                                                EmailSingle = dtGroupCustomerEmailMapping.Rows[k]["Email_id"].ToString().Split(delimiters);
                                                if (EmailSingle.Length != 0)
                                                {
                                                    for (int ii = 0; ii < EmailSingle.Length; ii++)
                                                    {


                                                        if (IsValidEmail(EmailSingle[ii].ToString().Trim()))
                                                        {
                                                            if (RestrictDomainName(EmailSingle[ii].ToString().Trim(), RestrictDomain, dtRestrictDominName, Logit))
                                                            {
                                                                // BCC addresses must pass the same format and domain
                                                                // checks as TO and CC before they are added.
                                                                mail.Bcc.Add(EmailSingle[ii].ToString().Trim());
                                                                strbEmailTo.Append(EmailSingle[ii].ToString().Trim() + ",");
                                                                Logit.LogInformationMessage(" BCC email ids added in mail object: " + EmailSingle[ii].ToString().Trim().Trim());
                                                            }
                                                            else
                                                            {
                                                                stcParaMonitor.RestrictedEmail = stcParaMonitor.RestrictedEmail + EmailSingle[ii].ToString().Trim() + ",";
                                                                Logit.LogInformationMessage(" RestrictDomainName email id found: " + EmailSingle[ii].ToString().Trim());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Logit.LogInformationMessage("1 No valid BCC email id found for email identifier " + BCCEmailArr[j].ToString());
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
                                            Logit.LogInformationMessage("2 No valid BCC email id found for email identifier " + BCCEmailArr[j].ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[icnt]["emailalertname"].ToString() + "-" + dtGroupEmailIDs.Rows[0]["EmailGroupTo"].ToString());
                                }
                                // BCC uses the same trailing-comma trim as TO and CC.
                                if (strbEmailTo.Length > 0 && strbEmailTo.ToString().EndsWith(","))
                                {
                                    stcParaMonitor.ED_EmailIDBCC = strbEmailTo.ToString().Substring(0, strbEmailTo.ToString().LastIndexOf(","));
                                }
                                else
                                {
                                    Logit.LogInformationMessage("No valid email id collection found for BCC ");
                                }
                                // The builder is reset so that another pass of the outer loop
                                // starts its TO list clean.
                                strbEmailTo = new StringBuilder();

                                #endregion
                            }
                            else
                            {
                                Logit.LogInformationMessage("No valid email identifier found or mapped for ToO/CC/BCC for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString());
                            }

                        }// END - For Loop

                        #endregion




                        #region send email tab
                        // A missing or invalid sender stops the call before any send. This happens
                        // after recipients and attachments are already prepared.
                        if (IsValidEmail(dtReadEmailSettings.Rows[0]["Senderemail"].ToString()))
                        {
                            // A blank sender name gives an address with no display name.
                            if (dtReadEmailSettings.Rows[0]["SenderName"].ToString() != "")
                            {
                                // Only the display name is trimmed. The address is passed exactly
                                // as stored after it has passed IsValidEmail.
                                mail.From = new System.Net.Mail.MailAddress(dtReadEmailSettings.Rows[0]["Senderemail"].ToString(), dtReadEmailSettings.Rows[0]["SenderName"].ToString().Trim());
                                Logit.LogInformationMessage(" mail.From object: " + dtReadEmailSettings.Rows[0]["Senderemail"].ToString() + " Sender Name " + dtReadEmailSettings.Rows[0]["SenderName"].ToString());
                            }
                            else
                            {
                                mail.From = new System.Net.Mail.MailAddress(dtReadEmailSettings.Rows[0]["Senderemail"].ToString());
                                Logit.LogInformationMessage(" mail.From object: " + dtReadEmailSettings.Rows[0]["Senderemail"].ToString());
                            }

                            // The monitor sender is set again from the validated column value.
                            stcParaMonitor.ED_SenderEmail = dtReadEmailSettings.Rows[0]["Senderemail"].ToString();
                        }
                        else
                        {
                            // Clearing the sender keeps the failure row from showing a value that
                            // failed validation.
                            stcParaMonitor.ED_SenderEmail = "";
                            stcParaMonitor.ED_SenderEmail = String.Empty;
                            Logit.LogErrorMessage("Sender email id not found or not in valid format.");
                            stcParaMonitor.ED_FailureReasons = "Sender email id not found or not in valid format.";

                            System.Text.Encoding.UTF8.GetBytes("Sender email id not found");
                            stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");

                            // This replaces the sender message set above with the reasons
                            // collected so far.
                            stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                            // The status was set to "N" above, so this path returns false whether
                            // the insert works or not.
                            if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                            {
                                if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            return false;

                        }

                        #endregion

                        // At least one TO, CC or BCC address is needed to attempt a send.
                        // Otherwise a failure row is written.
                        if (mail.To.Count > 0 || mail.CC.Count > 0 || mail.Bcc.Count > 0)
                        {
                            #region


                            string Customer_IDD = "";

                                // The send helper decides the status. Customer_IDD is always empty
                                // here.
                                if (SendEmailUsingSettingCustomerDashboard(client, mail, stcParaMonitor, ENS_ID, attachment, Customer_IDD, Logit, strbFailureReasons, Chk_log))
                                {
                                    // The status field is not touched here, so the row keeps
                                    // whatever value the send helper left in it. Only the date and
                                    // the reasons are refreshed before the write.
                                    stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                    stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                                    // True is returned only when both the send helper and the
                                    // monitor write report success.
                                    if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                                    {
                                        return true;

                                    }
                                    else
                                    {
                                        // A false here means the send helper reported success but
                                        // the monitor row was not written.
                                        return false;
                                    }
                                }
                                else
                                {
                                    // The status is forced to "N", and the collected reasons
                                    // replace the generic message that was just set.
                                    Logit.LogErrorMessage("Any email id not found for TO/CC/BCC email will not send.");
                                    stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                                    stcParaMonitor.ED_FailureReasons = "Email sending error, please check setting";
                                    stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                                    stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                                    // Both outcomes of this insert return false.
                                    if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }

                            #endregion

                        }
                        else
                        {
                            // All three lists are empty when every identifier failed the lookup,
                            // the format check or the domain check, or when no group row was
                            // found.
                            Logit.LogErrorMessage("TO/CC/BCC all blank, no email in this case.");
                            stcParaMonitor.ED_EmailStatus = Convert.ToChar("N");
                            stcParaMonitor.ED_FailureReasons = "To/CC/BCC email id not found to send email";
                            strbFailureReasons.Append("To/CC/BCC email id not found to send email").Append(",").ToString();
                            stcParaMonitor.ED_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                            stcParaMonitor.ED_FailureReasons = RemoveCommaFromString(strbFailureReasons, Logit);

                            // The status is "N", so this path ends in false whatever the insert
                            // returns.
                            if (InsertIntoMonitor_ForDocgen(stcParaMonitor, Logit))
                            {
                                if (stcParaMonitor.ED_EmailStatus == Convert.ToChar("N"))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            return false;
                        }
                        #endregion


                }
                else
                {
                    // This branch logs the table name, deal and alert, but writes no monitor row.
                    Logit.LogErrorMessage("Email setting or email alert name or valid product mapping not found, please check with pelrorio_emailsettings table. values " + _Deal_No + " " + EmailAlertName);
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                // ex.ToString includes the stack trace, so the log shows which stage of the
                // pipeline threw.
                Logit.LogErrorMessage("SendEmailUsingEmailSettingBond : " + ex.ToString());
                // On any exception, the error counter for the alert is updated and a history row
                // is written in place of the normal monitor insert.
                UpdateCounterOnErrorBond(EmailAlertName, ENS_ID, objSendEmailSettingBond_DB, _Deal_No, Logit);

                // The history row carries whatever monitor fields were filled before the
                // exception, with this fixed reason in place of the collected ones.
                stcParaMonitor.ED_FailureReasons = "Error occurred, please check log file.";
                InsertintoHistoryOnError(stcParaMonitor, Logit);

                return false;
            }
            finally
            {
                // This block runs on every exit, including each early return and the catch path.
                stcParaMonitor = null;

                if (dtReadEmailSettings != null)
                {
                    dtReadEmailSettings.Dispose();
                }
                aBytes = null;
                strbBodyBytes = null;

                if (dtAttachment != null)
                {
                    dtAttachment.Dispose();
                }

                if (dtGroupEmailIDs != null)
                {
                    dtGroupEmailIDs.Dispose();
                }
                if (dtGroupCustomerEmailMapping != null)
                {
                    dtGroupCustomerEmailMapping.Dispose();
                }

                if (client != null)
                {
                    client = null;
                }

                if (mail != null)
                {
                    mail = null;
                }

                attachment = null;

                // These instance fields are cleared so the next call on this object does not
                // inherit this call's config values.
                strUseTestedLogic = "";
                strUseAnonyMouseAuthenticationForEmail = "";
                strUseCRDForEmail = "";

                strEmailAlertName = null;

                FilePath = null;
                sBasicConfigPath = null;
                sEntityWiseConfigPath = null;

                strbAllErrors = null;
                strbAllWarning = null;

                objSendEmailSettingBond_DB = null;
                aBytes = null;
                strbBodyBytes = null;

                if (dtAttachment != null)
                {
                    dtAttachment.Dispose();
                }

                // This table is disposed here because it is created again on each call that
                // reaches the setting-row branch.
                if (dtReferance_Number != null)
                {
                    dtReferance_Number.Dispose();
                }

                strbFailureReasons = null;
                Chk_log = null;
            }// END - Finally
        }
        #endregion

    }

}
