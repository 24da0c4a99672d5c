/*
 * Requests deal documents from the document generation service, writes attachment bytes to a temp
 * directory, configures an SmtpClient from a MonitorTableParameter, sends the message and records
 * the result through SendEmailSettingBond_DB. The temp directory comes from the per-entity
 * DOCGEN_TEMP_PATH setting, or the system temp path when that setting is empty. Both
 * attachment-path helpers write the class-level members systemTempPAth and sFilePath, and several
 * methods read LoginId, Email_Show_Limited_Log and the style and credential flags from the class,
 * so calls on one instance share that state. The send method disposes the MailMessage and
 * SmtpClient it is given and deletes the attachment files, so each send needs a fresh message and
 * client. Many methods log their own exceptions and return false or an empty string;
 * ReadConfigValue and GetEmailSettings wrap them in PelroRioServiceException and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Net.Mail;
using System.Data;
using System.Runtime.CompilerServices;
using System.Net.Security;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DocumentGeneration;
using System.Management;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        /// <summary>
        /// Creates the attachmentfrom Event. 
        /// </summary>
        private void CreateAttachmentfromEvent(PelroRio.NDLib.Core.Com.Logger Logit,
            DataTable dtEnityDetails, MonitorTableParameter objPAram, string EmailAlertName,string AppUserId,
            long Entity_ID, string _Deal_No, DealType _Dealtype, string ENS_ID)
        {
            // Takes the entity code and name from the first row of dtEnityDetails and passes them,
            // with the deal number and alert name, to GetEmailBodyBond with language id 1 and an
            // empty EvtCal, so the request is typed by the deal type and not as a row email. The
            // catch only logs, so the caller cannot tell when this step fails. That happens on a
            // table with no rows or without the Entity_code or Entity_Name columns, or on an
            // Entity_ID above int.MaxValue.
            try
            {
                // Detail logging needs the member flag to be exactly "N". This check is
                // case-sensitive, unlike the upper-cased check inside GetEmailBodyBond, so "n"
                // turns on debug lines there but not these lines.
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("Before GetEmailBody call");
                    Logit.LogInformationMessage("Entity Id : " + Convert.ToInt32(Entity_ID).ToString());
                    Logit.LogInformationMessage("Entity_code : " + dtEnityDetails.Rows[0]["Entity_code"].ToString());
                    Logit.LogInformationMessage("Entity_Name : " + dtEnityDetails.Rows[0]["Entity_Name"].ToString());
                    Logit.LogInformationMessage("email alert name : " + EmailAlertName);
                    Logit.LogInformationMessage("AppUserId : " + AppUserId);
                }

                // Entity_ID is passed twice, once converted to int as the home entity id and once
                // as the original long. objPAram.Ed_DealType goes in as its string form and
                // becomes the request's TransactionType.
                GetEmailBodyBond(Logit, Convert.ToInt32(Entity_ID), dtEnityDetails.Rows[0]["Entity_code"].ToString(),
                    dtEnityDetails.Rows[0]["Entity_Name"].ToString(), 1, AppUserId, EmailAlertName, _Deal_No, Entity_ID, objPAram.Ed_DealType.ToString(), Email_Show_Limited_Log, "");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("AddBodyInMailObject : " + ex.ToString());
            }
        }

        /// <summary>
        /// Get Attachment Temp File Path
        /// </summary>
        private string GetAttachmentFilePath(PelroRio.NDLib.Core.Com.Logger Logit, byte[] FileArray, int Entity_ID, string _Deal_no, string FileName, string FileExtension, string EmailEvent, string AttachmentFileFullPath)
        {
            // Returns the full path of the written file. It returns an empty string on every
            // failure: no usable temp directory, an empty base name, a write that did not leave
            // the file in place, or any exception, including a null FileArray.
            string _selectFileName = "";
            try
            {
                // The directory is stored in the class-level systemTempPAth, which the other
                // overload also overwrites. Both overloads re-read the setting on every call.
                systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (systemTempPAth == "")
                {
                    // The system temp path is the fallback only when the setting is empty. The
                    // directory-exists check below still applies to it.
                    systemTempPAth = Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }

                if (Directory.Exists(systemTempPAth))
                {
                    // Only the base name of AttachmentFileFullPath is kept; its folder and
                    // extension are dropped and FileExtension is used instead. For example, a path
                    // ending in report.docx with FileExtension "pdf" and temp directory T gives
                    // T\report.pdf.
                    _selectFileName = Path.GetFileNameWithoutExtension(AttachmentFileFullPath);
                    _selectFileName = _selectFileName;

                    if (_selectFileName != "")
                    {
                        // A dot is added here, so FileExtension is expected without a leading dot.
                        // The path is built with a literal backslash, which assumes a
                        // Windows-style directory.
                        sFilePath = systemTempPAth + "\\" + _selectFileName + "." + FileExtension;
                        // The replace runs over the whole path, temp directory included, turning
                        // each '|' into '_'. The send method splits ED_EmailFileAttachment on '|',
                        // so a path without that character stays a single entry in such a list.
                        sFilePath = sFilePath.Replace("|", "_");
                    }
                    else
                    {
                        Logit.LogInformationMessage("Temp file path for attachment is blank file can not be attached , " + sFilePath);
                        return "";
                    }
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }

                // WriteAllBytes creates or overwrites the file. Two attachments with the same base
                // name and extension in the same temp directory therefore replace each other.
                File.WriteAllBytes(sFilePath, FileArray);

                // The existence check confirms the write before the path is returned to the
                // caller.
                if (File.Exists(sFilePath))
                    return sFilePath;
                else
                    return "";
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
        }


        /// <summary>
        /// Requests the email document for the deal from document generation.
        /// </summary>
        private void GetEmailBodyBond(PelroRio.NDLib.Core.Com.Logger Logit, int HomeEntity, string EntityCode, string EntityName, int HomeEntityLanguageId, string LoginId, string EmailAlertName, string Deal_no, long Entity_ID, string _DealType, string Email_Show_Limited_Log, string EvtCal)
        {
            // Fills a DocGenRequest from the entity, user, alert and deal values and calls
            // DocumentGeneration.GenerateDocument. The response array is converted to a DataTable
            // only to check whether it has rows. The method returns nothing, so its outcome
            // appears only in the log.
            DataTable dtoHtmlFileByte = null;
            DocGenRequest oRequestParameter = null;

            try
            {

                Logit.LogInformationMessage("GetEmailBody : START");

                dtoHtmlFileByte = new DataTable("temp");

                DocumentGeneration.DocumentGeneration objDocGen = new DocumentGeneration.DocumentGeneration();
                oRequestParameter = new PelroRio.Services.DocumentGeneration.DocGenRequest();

                // Here the flag is upper-cased before the comparison, so both "n" and "N" turn on
                // the debug lines.
                if (Email_Show_Limited_Log.ToUpper() == "N")
                { Logit.LogDebugMessage("oRequestParameter object created."); }

                PelroRio.Services.DocumentGeneration.DocGenResponse[] oResponseParameter = { };
                if (Email_Show_Limited_Log.ToUpper() == "N")
                { Logit.LogDebugMessage("oResponseParameter object created."); }

                oRequestParameter.HomeEntityId = HomeEntity;
                oRequestParameter.HomeEntityCode = EntityCode;

                oRequestParameter.HomeEntityName = EntityName;

                oRequestParameter.HomeEntityLanguageId = HomeEntityLanguageId;

                oRequestParameter.LoginId = LoginId;

                // A non-empty EvtCal switches the request to the "RowEmail" transaction type and
                // puts the trimmed EvtCal in Misc5; otherwise the deal type string is the
                // transaction type. A null EvtCal passes this test, fails on Trim and ends in the
                // catch.
                if (EvtCal != "")
                {
                    oRequestParameter.Misc5 = EvtCal.Trim();
                    oRequestParameter.TransactionType = "RowEmail";
                }
                else
                {
                    oRequestParameter.TransactionType = _DealType;
                }

                // The alert name is sent as the transaction event code and the deal number as the
                // bulk transaction number.
                oRequestParameter.TransactionEventCode = EmailAlertName;

                oRequestParameter.BulkTransactionNumber = Deal_no;

                oRequestParameter.DocumentGenerationCallingFrom = "EmailService";
                // The source-system tag joins the machine name with the adapter details. A host
                // named HOST with one IP-enabled adapter gives
                // "GenerationSystem=HOST,MACAddress=…,IpAddress=…,SubNet=…,DefaultGateway=…". If
                // the adapter lookup fails, the tag is just "GenerationSystem=HOST".
                oRequestParameter.DocumentGenerationSourceSystem = "GenerationSystem=" + System.Net.Dns.GetHostName() + GenerationSystemDetails();

                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("Before GenerateDocument call.");
                }
                PelroRio.Services.DocumentGeneration.DocGenResponse[] results = objDocGen.GenerateDocument(oRequestParameter);

                Logit.LogInformationMessage("After GenerateDocument call.");

                List<PelroRio.Services.DocumentGeneration.DocGenResponse> ReportList = new List<PelroRio.Services.DocumentGeneration.DocGenResponse>();
                // ToDataTable comes from the ExtendedMethods namespace. Its table is used here
                // only to count the returned documents.
                dtoHtmlFileByte = results.ToDataTable();

                if (dtoHtmlFileByte.Rows.Count == 0)
                {
                    Logit.LogErrorMessage("GetEmailBody : dtHtmlFileByte return 0 rows so email body is not created.");
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged with the same docx-to-html wording, whether it came from
                // building the request, the host lookup or GenerateDocument itself.
                Logit.LogErrorMessage("GetEmailBody : Error occurred while docx to html conversion " + ex.ToString());
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBody : END");
            

                // The table is disposed in finally so it is released on both paths. The null check
                // covers a failure before the table was created.
                if (dtoHtmlFileByte != null)
                    dtoHtmlFileByte.Dispose();

                oRequestParameter = null;
            }
        }


        private string GenerationSystemDetails()
        {
           
            StringBuilder Details = null;
            ManagementObjectCollection myMOC = null;

            try
            {
                 // Queries WMI's Win32_NetworkAdapterConfiguration class through
                 // System.Management, so this needs Windows with WMI available. Any failure makes
                 // the method return an empty string.
                 ManagementClass myMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
                  myMOC = myMC.GetInstances();
                Details = new StringBuilder();
                Details.Append("");

                if (myMOC != null)
                {
                    foreach (ManagementObject myMO in myMOC)
                    {

                        // Adapters without IP enabled are skipped. Each enabled adapter appends
                        // its own group of four comma-led fields, so two enabled adapters give two
                        // groups one after the other.
                        if (Convert.ToBoolean(myMO["ipEnabled"]))
                        {
                            // Only the first element of each address array is used. If any enabled
                            // adapter reports a null or empty array here, the indexing throws, and
                            // the catch discards everything gathered so far and returns "".
                            string[] arrIPAddress = (string[])myMO["IPAddress"];
                            string[] arrSubnet = (string[])myMO["IPSubnet"];
                            string[] arrDefaultGateway = (string[])myMO["DefaultIPGateway"];

                            // The null-conditional operator means a missing MAC address adds
                            // "MACAddress=" with nothing after it, instead of throwing.
                            Details.Append(",MACAddress=" + myMO["MACAddress"]?.ToString());
                            Details.Append(",IpAddress=" + arrIPAddress[0]);
                            Details.Append(",SubNet=" + arrSubnet[0]);
                            Details.Append(",DefaultGateway=" + arrDefaultGateway[0]);

                        }

                    }
                }

                return Details.ToString();

            }
            catch (Exception)
            {
                return "";
            }

        }


        /// <summary>
        /// Check given email address is valid or not 
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                if (email != "")
                {
                    var addr = new System.Net.Mail.MailAddress(email);
                    return addr.Address == email;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Read Config Value
        /// </summary>
        private string ReadConfigValue(string ConfigName, long Entity_ID, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // The setting is read from PELRORIO_ENTITY_CONFIG twice, once for the log line and
            // once for the return value. Unlike most helpers here, a failure is logged and
            // rethrown wrapped in PelroRioServiceException, so callers must catch it.
            string ConfigValue = string.Empty;

            try
            {
                Logit.LogInformationMessage("Config name : " + ConfigName + " Config values" + PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigName, Entity_ID, "") + " Entity ID=" + Entity_ID.ToString());

                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigName, Entity_ID, "");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReadConfigValue " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Check Email Status flag. 
        /// If ''Y, then allow to send. Else, do nothing.
        /// </summary>
        private bool CheckQEmailStatusFlag(string _Deal_No, string QS_ID, DealType _Dealtype, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // The answer comes from SendEmailSettingBond_DB.CheckQEmailStatusFlag for the deal
            // number, QS_ID and deal type. A database failure is logged and treated as false, so
            // an unreachable store reports "do not send" rather than "send".
            try
            {
                SendEmailSettingBond_DB objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);


                if (objsendEmailSetting.CheckQEmailStatusFlag(_Deal_No, QS_ID, _Dealtype))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("CheckQEmailStatusFlag " + ex1.Message);
                return false;
            }
        }

        /// <summary>
        /// Swaps the two CSS class attributes in the HTML body for the inline style text in
        /// EmailHeaderStyle and EmailBodyStyle, writing the result back through the ref parameter.
        /// For example, &lt;td class="clsTableHeader"&gt; becomes &lt;td followed by the
        /// EmailHeaderStyle text. The match is exact and case-sensitive, so single quotes or other
        /// spacing are left unchanged. Exceptions are swallowed, leaving the body with whatever
        /// replacements were already made.
        /// </summary>
        private void GetTDFormatScript(ref string emailBody)
        {
            try
            {
                string TableHeader = "class=\"clsTableHeader\"";
                string TableValue = "class=\"clsTableValue\"";

                emailBody = emailBody.Replace(TableHeader, EmailHeaderStyle);
                emailBody = emailBody.Replace(TableValue, EmailBodyStyle);

            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Get Attachment File path for Email sending.
        /// </summary>
        private string GetAttachmentFilePath(byte[] FileArray, int Entity_ID, string _Deal_no, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Uses the same temp-directory logic as the other overload. Here the file name comes
            // from the database through GetAttachmentFileName for the deal number, and the
            // extension is always .pdf. An empty name from the database returns "".
            string _selectFileName = "";
            try
            {
                systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");

                if (systemTempPAth == "")
                {
                    systemTempPAth = Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }

                if (Directory.Exists(systemTempPAth))
                {
                    SendEmailSettingBond_DB objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                    _selectFileName = objsendEmailSetting.GetAttachmentFileName(_Deal_no);

                    if (_selectFileName != "")
                    {
                        // For example, a stored name Bond1 in temp directory T gives T\Bond1.pdf,
                        // and any '|' in that path becomes '_'.
                        sFilePath = systemTempPAth + "\\" + _selectFileName + ".pdf";
                        sFilePath = sFilePath.Replace("|", "_");
                        Logit.LogInformationMessage("Temp path for Reading template exists path is , " + sFilePath);
                    }
                    else
                    {
                        Logit.LogInformationMessage("Temp file path is blank file can not be attached , " + sFilePath);
                        return "";
                    }

                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }

                // Writing again for the same deal overwrites the earlier file, because the name
                // depends only on the deal number.
                File.WriteAllBytes(sFilePath, FileArray);

                if (File.Exists(sFilePath))
                    return sFilePath;
                else
                    return "";
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
            finally
            {
            }
        }

        /// <summary>
        /// Initialize SMTP object
        /// </summary>
        private void InitializeSMTPObject(MonitorTableParameter objPAram, StringBuilder FailureReasons, ref SmtpClient SmtpServer, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Replaces the caller's client through the ref parameter with a new SmtpClient that
            // takes host, port and SSL from objPAram, then chooses authentication. The
            // strUseTestedLogic flag takes precedence: when set, the CRD, anonymous or
            // sender-credential choice applies and ED_UserAuthentication is not consulted. The
            // local UseDefaultCredential value is only written to the final log line and does not
            // configure the client.
            bool UseDefaultCredential = false;

            if (Email_Show_Limited_Log == "N")
            {
                Logit.LogInformationMessage("InitializeSMTPObject START");
            }

            try
            {
                SmtpServer = null;

                SmtpServer = new SmtpClient();

                SmtpServer.Host = objPAram.ED_SMTPSeverName;
                SmtpServer.Port = objPAram.ED_SMTPPortNo;

                if (objPAram.ED_IsSSL)
                {
                    SmtpServer.EnableSsl = true;
                }
                else
                {
                    SmtpServer.EnableSsl = false;
                }


                // These flags are compared case-sensitively against "YES" and "Y", so "yes" or "y"
                // fall to the else branch. UseEmailDefaultCredential below is upper-cased first
                // instead.
                if (strUseTestedLogic == "YES" || strUseTestedLogic == "Y")
                {
                    Logit.LogInformationMessage("strUseTestedLogic=yes ");
                    // With the CRD flag set, default credentials are turned off and this method
                    // assigns no credentials at all.
                    if (strUseCRDForEmail == "YES" || strUseCRDForEmail == "Y")
                    {
                        Logit.LogInformationMessage("strUseCRDForEmail=yes ");
                        UseDefaultCredential = false;

                        SmtpServer.UseDefaultCredentials = false;
                    }
                    else if (strUseAnonyMouseAuthenticationForEmail == "YES" || strUseAnonyMouseAuthenticationForEmail == "Y")
                    {
                        Logit.LogInformationMessage("strUseAnonyMouseAuthenticationForEmail=yes ");

                        // The anonymous option hands the client the process's default network
                        // credentials and sets UseDefaultCredentials to true.
                        SmtpServer.Credentials = (ICredentialsByHost)CredentialCache.DefaultNetworkCredentials;
                        UseDefaultCredential = true;
                        SmtpServer.UseDefaultCredentials = true;

                    }
                    else
                    {
                        Logit.LogInformationMessage("Else all ");

                        // Sender credentials are set only when the sender address passes
                        // Core_Validator.IsValidEmail and the non-public password is non-empty.
                        // Otherwise the client keeps no credentials, and only a log line records
                        // it.
                        if (Core_Validator.IsValidEmail(objPAram.ED_SenderEmail.ToString()) && objPAram.ED_UserPAsswordNonPublic != "")
                        {
                            SmtpServer.Credentials = (ICredentialsByHost)new System.Net.NetworkCredential(objPAram.ED_SenderEmail.ToString(), objPAram.ED_UserPAsswordNonPublic);
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with user id and password.");
                        }
                        else
                        {
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User not authenticate with user id and password, email not send to user.");
                        }
                    }
                }
                else
                {
                    Logit.LogInformationMessage("else  of strUseTestedLogic");
                    if (objPAram.ED_UserAuthentication)
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : UserAuthentication : use user uid and password for authentication");

                        // The sender email must be valid even when ED_UserName supplies the login
                        // name, because this check runs before the user-name choice.
                        if (Core_Validator.IsValidEmail(objPAram.ED_SenderEmail.ToString()) && objPAram.ED_UserPAsswordNonPublic != "")
                        {
                            // if UserName is available then user name and password are used to connect to the smtp server
                            if (objPAram.ED_UserName != "")
                            {
                                SmtpServer.Credentials = (ICredentialsByHost)new System.Net.NetworkCredential(objPAram.ED_UserName.ToString(), objPAram.ED_UserPAsswordNonPublic);
                                Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with user name and password., relay server");
                            }
                            else
                            {
                                SmtpServer.Credentials = (ICredentialsByHost)new System.Net.NetworkCredential(objPAram.ED_SenderEmail.ToString(), objPAram.ED_UserPAsswordNonPublic);
                                Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with sender email id and password, non relay");
                            }
                            
                        }
                        else
                        {
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User not authenticate with user id and password, email not send to user.");
                        }
                    }
                    else
                    {
                        Logit.LogInformationMessage("else  of objPAram.ED_UserAuthentication");

                        // Without user authentication, delivery is set to network and
                        // UseDefaultCredentials ends up true in both branches, because it is set
                        // again unconditionally after the if/else. The UseEmailDefaultCredential
                        // setting changes only the logged local value.
                        SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;

                        if (UseEmailDefaultCredential.ToUpper() == "YES" || UseEmailDefaultCredential.ToUpper() == "Y")
                        {
                            UseDefaultCredential = true;
                            Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);
                        }
                        else
                        {
                            SmtpServer.UseDefaultCredentials = true;
                            Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);
                        }

                        SmtpServer.UseDefaultCredentials = true;
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : UserAuthentication : use network uid and password for authentication");
                    }
                }
                Logit.LogInformationMessage("SmtpServer.UseDefaultCredentials = usedefaultcred=" + UseDefaultCredential.ToString());

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("Host : " + objPAram.ED_SMTPSeverName);
                    Logit.LogInformationMessage("Port : " + objPAram.ED_SMTPPortNo.ToString());
                    Logit.LogInformationMessage("Enable_SSL " + objPAram.ED_IsSSL.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller can receive a client that
                // was created but only partly configured.
                Logit.LogErrorMessage("InitializeSMTPObject : " + ex.ToString());
            }

            finally
            {
            }
        }



        /// <summary>
        /// Builds a one-row DataTable of deal and SMTP setting values and hands it to
        /// SendEmailSettingBond_DB.InsertIntoMonitor. It returns that call's result, or false after
        /// logging any exception.
        /// </summary>
        private bool InsertIntoMonitorUsingVerification(DealType _dealType, DealSubType _DealSubType, DataType _DataType,
            string _DealNo, string EmailStatus, DataTable dtInsertIntoMonitor, MonitorTableParameter objPAram, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            try
            {
                Logit.LogInformationMessage("Inside InsertIntoMonitorUsingOTP function");

                // The incoming table is replaced by an empty one whose columns come from
                // InsertIntoMonitorDOCGENDTO through ToDataTable, so the caller's table is not
                // filled. Every column name assigned below must exist in that schema, or the
                // assignment throws and the method returns false.
                dtInsertIntoMonitor = new List<InsertIntoMonitorDOCGENDTO>().ToDataTable();

                DataRow dtInsertIntoMonitorRow = null;
                dtInsertIntoMonitorRow = dtInsertIntoMonitor.NewRow();
                dtInsertIntoMonitorRow["Ed_Type"] = _dealType.ToString();
                dtInsertIntoMonitorRow["Ed_Subtype"] = _DealSubType.ToString();

                dtInsertIntoMonitorRow["Ed_ProductCode"] = objPAram.Ed_ProductCode.ToString() != null ? objPAram.Ed_ProductCode.ToString() : "";
                dtInsertIntoMonitorRow["Ed_Ref_No"] = _DealNo.ToString();


                // Ed_data receives the UTF-16 bytes of the fixed text "html template", not a
                // generated body.
                byte[] _emailBytes = Encoding.Unicode.GetBytes("html template");
                dtInsertIntoMonitorRow["Ed_data"] = _emailBytes;

                dtInsertIntoMonitorRow["Ed_data_type"] = _DataType.ToString();


                // The email setting id column receives the deal type name.
                dtInsertIntoMonitorRow["Ed_Email_Setting_ID"] = _dealType.ToString();
                dtInsertIntoMonitorRow["SMTPSeverName"] = objPAram.ED_SMTPSeverName != null ? objPAram.ED_SMTPSeverName.ToString() : "";
                dtInsertIntoMonitorRow["SMTPPortNo"] = objPAram.ED_SMTPPortNo.ToString();
                // The stored password is ED_UserPAssword, not the ED_UserPAsswordNonPublic value
                // used for SMTP login. Null text fields are stored as empty strings.
                dtInsertIntoMonitorRow["UserPAssword"] = objPAram.ED_UserPAssword != null ? objPAram.ED_UserPAssword.ToString() : "";
                dtInsertIntoMonitorRow["SenderName"] = objPAram.ED_SenderName != null ? objPAram.ED_SenderName.ToString() : "";
                dtInsertIntoMonitorRow["SenderEmail"] = objPAram.ED_SenderEmail != null ? objPAram.ED_SenderEmail.ToString() : "";


                dtInsertIntoMonitorRow["UserAuthentication"] = objPAram.ED_UserAuthentication;
                dtInsertIntoMonitorRow["IsSSL"] = objPAram.ED_IsSSL;
                dtInsertIntoMonitorRow["EmailTemplatePath"] = "";
                dtInsertIntoMonitorRow["ED_Date"] = objPAram.ED_Date;
                dtInsertIntoMonitorRow["ED_EmailStatus"] = EmailStatus;
                dtInsertIntoMonitorRow["ED_FailureReasons"] = objPAram.ED_FailureReasons != null ? objPAram.ED_FailureReasons.ToString() : "";

                dtInsertIntoMonitor.Rows.Add(dtInsertIntoMonitorRow);
                // AcceptChanges marks the new row as Unchanged rather than Added before the
                // database layer receives the table.
                dtInsertIntoMonitor.AcceptChanges();


                // This start message is written at error level, although it reports normal
                // progress.
                Logit.LogErrorMessage("InsertIntoMonitorUsingIntmapSetting : Function execution start....");

                SendEmailSettingBond_DB objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);


                if (objsendEmailSetting.InsertIntoMonitor(dtInsertIntoMonitor))
                {
                    Logit.LogInformationMessage("InsertIntoMonitorUsingIntmapSetting : Monitor table insertion done....");
                    return true;
                }
                else
                {
                    Logit.LogErrorMessage("InsertIntoMonitorUsingIntmapSetting : Monitor table insertion fail, please check....");
                    return false;
                }
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("InsertIntoMonitorUsingIntmapSetting " + ex1.Message.ToString());
                return false;
            }
        }


        /// <summary>
        /// Get Email settings based on Insurer.
        /// </summary>
        internal DataTable GetEmailSettings(string _Deal_No, string _EmailSetting, string _FilePath, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Returns the settings table that SendEmailSettingBond_DB.GetEmailSettings produces
            // for the deal number, setting name and file path.
            try
            {
                SendEmailSettingBond_DB objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);

                DataTable dt = new DataTable("Dummy");

                return objsendEmailSetting.GetEmailSettings(_Deal_No, _EmailSetting, _FilePath);
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("GetEmailSettings " + ex1.Message);
                // Errors are wrapped and rethrown, so callers must handle
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex1);
            }
            finally
            {
            }
        }


        /// <summary>
        ///  Password Non Public
        /// </summary>
        private string GetUserEncryptedPassword(string SaltValue, string EncryptedPassword, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Decrypts, despite the method name: the trimmed salt and cipher text become a
            // key/value pair for PELRORIO_ED_PROCESSOR under the Other crypto context, and
            // Get_Decrypted_Val returns the plain value. Any failure, such as a null argument,
            // returns an empty string, so callers cannot tell a failed decryption from an empty
            // password.
            string UserPAssword = string.Empty;

            try
            {
                UserPAssword = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(SaltValue.ToString().Trim(), EncryptedPassword.ToString().Trim(), PelroRioCyptoContext.Other)).Get_Decrypted_Val();
                return UserPAssword;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetUserEncryptedPassword " + ex.Message);
                return UserPAssword;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Looks only at the first row and skips column 0. It returns false when every other column
        /// is null, DBNull or empty, and true as soon as one holds text. Example: columns Id, A, B
        /// with values 5, "", DBNull give ColCount 2 and TotalBlank 2, so false; if A held "x", the
        /// result is true. A one-column table gives 0 and 0, so false. A table with no rows throws
        /// to the caller.
        /// </summary>
        public bool HasAllNullOrBlankRows(DataTable table)
        {
            int ColCount = table.Columns.Count - 1, TotalBlank = 0;

            for (int j = 1; j < table.Columns.Count; j++)
            {
                if (string.IsNullOrEmpty(table.Rows[0][j].ToString()))
                    TotalBlank += 1;
            }
            if (ColCount == TotalBlank)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reads the whole file in one ReadBytes call sized from FileInfo.Length. The long length
        /// is cast to int, so the file size must fit in int range. A missing or locked file throws
        /// to the caller because nothing here catches it.
        /// </summary>
        public byte[] FileToByteArray(string fileName)
        {
            byte[] buff = null;
            FileStream fs = new FileStream(fileName,
                                           System.IO.FileMode.Open,
                                           System.IO.FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            long numBytes = new FileInfo(fileName).Length;
            buff = br.ReadBytes((int)numBytes);
            fs.Close();
            return buff;
        }


        /// <summary>
        /// Validates the email address.
        /// </summary>
        public bool ValidateEmailAddress(string emailAddress, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Delegates to IsValidEmail, which already turns parse failures into false. This catch
            // only logs unexpected errors, under the SendEmailFromSettings label.
            try
            {
                if (IsValidEmail(emailAddress))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailFromSettings " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Sending Email using settings
        /// </summary>
        private bool SendEmailUsingSettingCustomerDashboard(SmtpClient smtpserver, MailMessage mail, MonitorTableParameter objPAram, string ENS_ID, System.Net.Mail.Attachment _At, string _attachmentFullFilePath, PelroRio.NDLib.Core.Com.Logger Logit, StringBuilder FailureReasons, string ErrorFlag)
        {            

            // Sends one prepared message and records the outcome. The body is forced to HTML,
            // recipients are logged, AddTestingEmailIDOnly is called and its result is later
            // deleted as a file path, then the message is sent. After a successful send,
            // attachments are disposed, temp files are deleted and the deal's status flag is
            // updated through SendEmailSettingBond_DB. The method returns true only when Send
            // succeeds and UpdateEmailStatusFlag reports success.
            SendEmailSettingBond_DB objsendEmailSetting = null;
            int EmailSendCount = 0;
            string strTestingPOCId = "";
            try
            {
                Logit.LogInformationMessage("START SendEmailUsingSettingCustomerDashboard function");
                mail.IsBodyHtml = true;
                strTestingPOCId = "";

                try
                {
                    objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                    try
                    {
                        for (int i = 0; i < mail.To.Count; i++)
                        {

                            Logit.LogInformationMessage("Original TO email id :  " + mail.To[i].ToString());

                        }


                        for (int i = 0; i < mail.CC.Count; i++)
                        {
                            Logit.LogInformationMessage("Original CC email id :  " + mail.CC[i].ToString());

                        }

                        // added testing email id
                        strTestingPOCId = AddTestingEmailIDOnly(mail, objPAram.Ed_DealType, objPAram.ED_DealNo, objPAram.ED_EmailAlertName, objPAram, Logit);

                        // ED_EmailStatus becomes 'Y' only after Send returns without throwing.
                        smtpserver.Send(mail);
                        objPAram.ED_EmailStatus = Convert.ToChar("Y");
                        Logit.LogInformationMessage("Email sent successfully.");

                        //Dispose the Attachements created.
                        if (mail != null)
                        {
                            // The attachments are disposed to release their streams, so their
                            // files can be deleted just below.
                            foreach (var attachment in mail.Attachments)
                            {
                                if (attachment != null)
                                    attachment.Dispose();
                            }
                        }

                        //Delete the attachement files from physical location after email sending.
                        string[] _strAttachmentFiles = objPAram.ED_EmailFileAttachment.ToString().Split('|');
                        if (_strAttachmentFiles.Length > 0)
                        {
                            for (short i = 0; i < _strAttachmentFiles.Length; i++)
                            {
                                if (System.IO.File.Exists(_strAttachmentFiles[i]))
                                    System.IO.File.Delete(_strAttachmentFiles[i]);
                            }
                        }

                        // File.Exists returns false for a null or empty path, so nothing is
                        // deleted when AddTestingEmailIDOnly returns "".
                        if (System.IO.File.Exists(strTestingPOCId))
                            System.IO.File.Delete(strTestingPOCId);
                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        // SmtpFailedRecipientsException derives from SmtpException, so it must be
                        // caught first. This handler also logs each failed address with its own
                        // status code and base message.
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        Logit.LogErrorMessage("Email recipient email id is invalid for following email address : " + ex.ToString());
                        Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                        Logit.LogErrorMessage("SmtpFailedRecipientsException : " + ex.ToString());

                        objPAram.ED_FailureReasons = "SmtpFailedRecipientsException , check logs for more information.";

                        FailureReasons.Append("SmtpFailedRecipientsException , check logs for more information.").Append(",");

                        for (int i = 0; i < ex.InnerExceptions.Length; i++)
                        {
                            Logit.LogErrorMessage("Failed Recipient " + ex.InnerExceptions[i].FailedRecipient + " , Status Code : " + ex.InnerExceptions[i].StatusCode.ToString()
                                + " , Reason : " + ex.InnerExceptions[i].GetBaseException().Message);

                        }
                        Logit.LogInformationMessage("ex.InnerExceptions.Length : " + ex.InnerExceptions.Length.ToString());

                        //Update email sending status flag in Q_TRANSACTION_SUB_TABLE as 'SE' or 'ERROR' incase email is not able to send due to invalid email address or 
                        //some other email send failure reason.
                        ErrorFlag = "Y";
                        objsendEmailSetting.UpdateEmailStatusFlagforSmtpFailedRecipientException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ErrorFlag, ref EmailSendCount);

                        return false;
                    }
                    catch (SmtpException ex)
                    {
                        objPAram.ED_EmailStatus = Convert.ToChar("N");
                        Logit.LogErrorMessage("ServiceNotAvailable exception occurred : " + ex.ToString());
                        Logit.LogErrorMessage("Status code : " + ex.StatusCode.ToString());
                        Logit.LogErrorMessage("SmtpException : " + ex.ToString());

                        objPAram.ED_FailureReasons = "SmtpException  , check logs for more information.";

                        FailureReasons.Append("SmtpFailedRecipientsException , check logs for more information.").Append(",");

                        //Update email sending status flag in Q_TRANSACTION_SUB_TABLE as 'SE' or 'ERROR' incase email is not able to send due to invalid email address or 
                        //some other email send failure reason.
                        ErrorFlag = "Y";
                        objsendEmailSetting.UpdateEmailStatusFlagforSmtpFailedRecipientException(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ErrorFlag, ref EmailSendCount);

                        return false;
                    }

                    //Dispose the Attachements created.
                    if (mail != null)
                    {
                        // This second pass runs only after the inner block finished without
                        // returning, that is, after a successful send and file cleanup.
                        foreach (var attachment in mail.Attachments)
                        {
                            if (attachment != null)
                                attachment.Dispose();
                        }
                    }

                    // The separately passed attachment path is deleted here.
                    // DeleteTempAttachmentFile logs deletion errors itself, so they do not stop
                    // the status update.
                    DeleteTempAttachmentFile(_attachmentFullFilePath, Logit);
                    _attachmentFullFilePath = "";

                    Logit.LogInformationMessage("SendEmailUsingSettingCustomerDashboard TO email : " + mail.To.ToString());
                    Logit.LogInformationMessage("SendEmailUsingSettingCustomerDashboard  CC email: " + mail.CC.ToString());
                    Logit.LogInformationMessage("SendEmailUsingSettingCustomerDashboard  BCC email: " + mail.Bcc.ToString());


                    //Update email sending status flag in Q_TRANSACTION_SUB_TABLE as 'SE' or 'ERROR' incase email is not able to send due to invalid email address or 
                    //some other email send failure reason.

                    if (objsendEmailSetting.UpdateEmailStatusFlag(objPAram.ED_DealNo, objPAram.ED_EmailAlertName, ENS_ID, ref EmailSendCount))
                    {
                        if (EmailSendCount == 0)
                        {
                            objPAram.ED_FailureReasons = "Email status flag is not updated.";
                        }

                        return true;
                    }
                    else
                    {
                        if (EmailSendCount == 0)
                        {
                            objPAram.ED_FailureReasons = "Email status flag is not updated.";
                        }

                        return false;
                    }

                }

                catch (Exception ex)
                {
                    // An exception after a successful Send, such as from a file delete or the
                    // status update, also lands here. ED_EmailStatus is then set back to 'N' even
                    // though the message went out, and the exception text is added to the failure
                    // reasons.
                    objPAram.ED_EmailStatus = Convert.ToChar("N");
                    objPAram.ED_FailureReasons = objPAram.ED_FailureReasons + " " + ex.Message;
                    Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard1  :- " + ex.ToString());

                    return false;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailUsingSettingCustomerDashboard2 :- " + ex.ToString());
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("End SendEmailUsingSettingCustomerDashboard");
                // The message and client are disposed on every path, so the caller must not reuse
                // either after this call.
                mail.Dispose();
                smtpserver.Dispose();
            }
        }

        /// <summary>
        /// Delete Temp Attachment File. 
        /// </summary>
        private void DeleteTempAttachmentFile(string _attachmentFullFilePath, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // A missing file is skipped without a message, and any deletion error is logged rather
            // than thrown, so cleanup never fails the caller.
            try
            {
                if (File.Exists(_attachmentFullFilePath))
                {
                    File.Delete(_attachmentFullFilePath);
                    Logit.LogInformationMessage("Temp attached file is deleted successfully " + _attachmentFullFilePath);
                }
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("Error while attachment file deletetion " + ex1.ToString());
            }
        }



        private bool InsertTokan(MonitorTableParameter objPAram, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            // Passes the whole objPAram to SendEmailSettingBond_DB.InsertTokan and returns its
            // result. Any exception is logged and gives false.
            try
            {
                Logit.LogInformationMessage("Inside InsertTokan function");
                SendEmailSettingBond_DB objsendEmailSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                if (objsendEmailSetting.InsertTokan(objPAram))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex1)
            {
                Logit.LogErrorMessage("InsertTokan function error " + ex1.ToString());
                return false;
            }
            finally
            {
            }
        }


       
        private Boolean ValidatingEmail(string emailID)
        {
            Regex regex = new Regex(@"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
            // An empty string returns false. A null argument throws from Length, because this
            // method has no catch.
            if (emailID.Length > 0)
            {
                if (regex.IsMatch(emailID))
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }



    }
}
