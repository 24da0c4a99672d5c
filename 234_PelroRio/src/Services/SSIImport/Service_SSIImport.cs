/*
 * Exposes a WCF service in which the one-way Import_File processes each file in a configured local
 * folder and H_Window returns today's window label from the database. On each import call,
 * template settings fetched through FinIQINTMAPService choose the log location and level. Each
 * file is then handed to Read_Import_File, copied to the archive folder with a timestamp suffix,
 * and deleted. SendEmail reads per-entity SMTP and recipient settings and passes them to
 * SendTooleMail, which builds and sends the message and reports the outcome as a bool. The
 * constructor first sets up an INI-based logger, so errors raised before an import reconfigures
 * logging still have a logger.
 */
using System;

using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using PelroRio.DataContracts.INTMap;
using PelroRio.Services.INTMAP;
using PelroRio.Services.Configuration;
using System.Net.Mail;
using System.Net;
using System.Web;
using Microsoft.VisualBasic.FileIO;

namespace PelroRio.Services.SSIImport
{    
    [ServiceContract]
    interface ISSIImport
    {
        /// <summary>
        /// One-way, so the caller gets no reply and exceptions rethrown by Import_File are not
        /// returned to it; they show only in the log.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Import_File(string UserID, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId, string P_Mode, string strImportFilePath, string strRetryCount);

        [OperationContract]
        string H_Window();
    }

    public class ServiceSSIImport : ISSIImport
    {
        Logger oLogger;
        Read_Import_File objReadImport;
        DB_SSIImport objSSIImport;
        FinIQINTMAPService oINTMAP;

        /// <summary>
        /// Filled by InitializeLog from the INI Log section.
        /// </summary>
        int MaximumSizeAllowedForLogFileInKiloBytes;
        bool ControlLogFileGrowth;
        string LogPath = "";
        public ServiceSSIImport()
        {
            
            ServiceSSIImport_Main();

        }

        /// <summary>
        /// A setup failure surfaces as PelroRioServiceException, so constructing the service fails
        /// instead of continuing without a logger.
        /// </summary>
        private void ServiceSSIImport_Main()
        {
            try
            {
                InitializeClassObject();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds the default logger from the INI LOG section only when none exists yet. Log-size
        /// control turns on only for the exact values YES or Y. If any read or conversion throws,
        /// such as a non-numeric MaximumSizeAllowedForLogFileInKiloBytes, the logger is rebuilt
        /// with DEBUG level and INTERNAL format. If the fallback's own INI read throws, the error
        /// reaches ServiceSSIImport_Main.
        /// </summary>
        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "LimitImport", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "LimitImport", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        "DEBUG", "INTERNAL");
                }
            }
            if (oINTMAP == null)
            {
                oINTMAP = new FinIQINTMAPService();
            }

        }

        /// <summary>
        /// Replaces the logger with one tagged with this user and entity. It writes to the
        /// template's log folder when that folder exists and otherwise to the folder of the INI
        /// ServiceLogPath.
        /// </summary>
        private void InitializeLog(PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP,string UserID, string p_strCallingMode,string EntityName)
        {
            if (FileSystem.DirectoryExists(oFTPINTMAP.LogFilePath))
            {
                LogPath = oFTPINTMAP.LogFilePath;
            }
            else
            {
                LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            }

            oLogger = new Logger(UserID, "SSIIMP", EntityName,
                        LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // Looser than InitializeClassObject: any value that starts with Y after trimming and
            // upper-casing, such as "yes" or " y", enables size control.
            ControlLogFileGrowth = (PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y"));

            // Falls back to 1024 KB when the setting is missing or not an integer.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes)) MaximumSizeAllowedForLogFileInKiloBytes = 1024;

            oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);

            // The template's debug flag overrides the INI LogLevel, choosing either Debug or Info.
            if (oFTPINTMAP.EnableDebugLog == true)
            {
                oLogger.SystemDefinedLogLevel = PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log;
            }
            else
            {
                oLogger.SystemDefinedLogLevel = PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log;
            }

            
        }

        /// <summary>
        /// The strImportFilePath argument is overwritten for each file found, so its incoming value
        /// does not select a file. A non-numeric EntityId makes Convert.ToInt32 throw before
        /// InitializeLog runs, so that error is written by the constructor's logger.
        /// </summary>
        public void Import_File(string UserID, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId, string P_Mode, string strImportFilePath, string strRetryCount)
        {
            oINTMAP = new FinIQINTMAPService();
            PelroRioHardDriveTemplateDetailsDTO oHardDriveTemplate;
            string strEmail = "";
            try
            {
                oHardDriveTemplate = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
                InitializeLog(oHardDriveTemplate, UserID, P_Mode, EntityName);
                oLogger.LogDebugMessage("ProcessingDate : " + ProcessingDate);
                oLogger.LogDebugMessage("EntityID : " + EntityId);
                oLogger.LogDebugMessage("LogFilePath : " + oHardDriveTemplate.LogFilePath);
                oLogger.LogDebugMessage("UserID : " + UserID);

                // Created after InitializeLog so the reader logs to the template-specific logger.
                objReadImport = new Read_Import_File(oLogger);

                string P_Auto = "";
                // The mode passed to the reader comes from the template's GUI flag; the P_Mode
                // argument only reaches InitializeLog.
                if (oHardDriveTemplate.GUIModeIsOn == true)
                {
                    P_Auto = "MANUAL";
                }
                else
                {
                    P_Auto = "SYSTEM";
                }

                DirectoryInfo di = new DirectoryInfo(oHardDriveTemplate.LocalFolderName);
                // Handles each file directly in the folder, whatever its extension. A file the
                // reader cannot parse makes import_file_functions return false rather than throw,
                // so the loop goes on to archive and delete that file too. strEmail is reused
                // across files and ends up holding the last file's text.
                foreach (var file in di.GetFiles())
                {
                    strImportFilePath = file.FullName;
                    
                    oLogger.LogDebugMessage("ImportFilePathWIthName : " + strImportFilePath);

                    oLogger.LogInformationMessage("File import process start for file - " + strImportFilePath);
                    objReadImport.import_file_functions(EntityName, EntityId, UserID, P_Auto, strImportFilePath, strRetryCount, ref strEmail);
                    oLogger.LogInformationMessage("File imported successfully");
                    oLogger.LogInformationMessage("Archiving process start");

                    // The archive name is the base name, "_", a 14-digit yyyyMMddHHmmss timestamp
                    // and the original extension. Copying runs before deleting, so a failed copy
                    // leaves the source in place. CopyTo does not overwrite, so an existing target
                    // throws and ends the loop for the remaining files.
                    file.CopyTo(oHardDriveTemplate.ArchiveFilePath + "\\" + Path.GetFileNameWithoutExtension(file.Name) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + file.Extension);
                    file.Delete();
                    oLogger.LogInformationMessage("Archiving process performed successfully!");
                }
            }
            catch (Exception ex)
            {
                // This may still be the constructor's logger if the failure came before
                // InitializeLog.
                oLogger.LogErrorMessage("Error in function Import_File");
                throw ex;
            }
        }

        /// <summary>
        /// Reads each mail setting for the entity from the configuration provider, appends
        /// sEmailContent to the configured body, and sends through SendTooleMail as plain text with
        /// no attachment. The sender address and the SMTP user are both taken from SMTP_Mail_User.
        /// A send that fails inside SendTooleMail is only logged here. Exceptions from the settings
        /// reads are logged and rethrown wrapped in PelroRioServiceException.
        /// </summary>
        public void SendEmail(string I_EntityId, string sEmailContent)
        {
            PelroRioConfigurationProviderService objConfigurationProvider = new PelroRioConfigurationProviderService();
            string MailServer = "";
            string SMTPPort = "";
            string UserID = "";
            string Password = "";
            string FromUser = "";
            string ToUser = "";
            string MailSubject = "";
            string MailMessage = "";
            string CCAddress = "";
            string SMTP_SSL = "";
            bool Enable_SSL = false;
            string strSendEmailwithTool = "";

            try
            {
                FromUser = objConfigurationProvider.GetTextValue("SMTP_Mail_User", Convert.ToInt32(I_EntityId));
                ToUser = objConfigurationProvider.GetTextValue("EQC_T24Portfolio_ToEmailID", Convert.ToInt32(I_EntityId));
                CCAddress = objConfigurationProvider.GetTextValue("EQC_T24Portfolio_CCEmailID", Convert.ToInt32(I_EntityId));
                MailSubject = "T24 Portfolio Import Interface " + objConfigurationProvider.GetTextValue("EQC_T24Portfolio_EmailSubject", Convert.ToInt32(I_EntityId));
                MailMessage = objConfigurationProvider.GetTextValue("EQC_T24Portfolio_EmailBody", Convert.ToInt32(I_EntityId));
                MailMessage = MailMessage + Environment.NewLine + sEmailContent;
                oLogger.LogDebugMessage("EmailBody : " + MailMessage);
                strSendEmailwithTool = objConfigurationProvider.GetTextValue("T24Portfolio_SendEmailwithTool", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("T24Portfolio_SendEmailwithTool : " + strSendEmailwithTool);
                MailServer = objConfigurationProvider.GetTextValue("SMTP_Mail_Server", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("SMTP_Mail_Server : " + MailServer);
                SMTPPort = objConfigurationProvider.GetTextValue("SMTP_Mail_Port", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("SMTP_Mail_Port : " + SMTPPort);
                UserID = objConfigurationProvider.GetTextValue("SMTP_Mail_User", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("SMTP_Mail_User : " + UserID);
                Password = objConfigurationProvider.GetTextValue("SMTP_Mail_Password", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("SMTP_Mail_Password : ******");
                SMTP_SSL = objConfigurationProvider.GetTextValue("SMTP_Enable_SSL", Convert.ToInt32(I_EntityId));
                oLogger.LogDebugMessage("SMTP_Enable_SSL : " + SMTP_SSL);

                // SSL is on for Y or YES in any letter case; anything else, including an empty
                // value, turns it off.
                if (SMTP_SSL.ToUpper() == "Y" | SMTP_SSL.ToUpper() == "YES")
                {
                    Enable_SSL = true;
                }
                else
                {
                    Enable_SSL = false;
                }

                if (SendTooleMail(I_EntityId, MailServer, SMTPPort, UserID, Password, ToUser, FromUser, MailSubject, MailMessage, false, "", CCAddress, "", false, "", Enable_SSL) == true)
                {
                    oLogger.LogDebugMessage("SendTooleMail Successful!");
                }
                else
                {
                    oLogger.LogDebugMessage("SendTooleMail Unsuccessful!");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Exception During SendEmail:" + ex.Message.ToString());
                throw new PelroRioServiceException(new Exception("Exception During SendEmail:" + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Returns true only after SmtpClient.Send completes. A missing server, port, recipient or
        /// sender throws inside the outer try, so the caller just sees false. The same holds for an
        /// invalid address, a non-numeric port, or an SmtpException caught by the inner handler.
        /// AsAttachment forces a plain-text body, and CCUser adds copy recipients.
        /// </summary>
        bool SendTooleMail(string EntityID, string MailServerName, string MailServerPort, string MailServerUser, string MailServerPassword, string ToUser, string FromUser, string MailSubject, string MailMessage, bool IsBodyHtml, string DisplayName = "", string CCUser = "", string BCCUser = "", bool AsAttachment = false, string FilePath = "", bool SSLEnabled = true)
        {
            bool blStatus = false;

            try
            {
                string HOSTNAME = "";
                HOSTNAME = MailServerName;
                string USERID = "";
                string Password = "";
                USERID = MailServerUser;
                Password = MailServerPassword;

                if (string.IsNullOrEmpty(MailServerName.Trim()))
                {
                    oLogger.LogDebugMessage("Mail server name not found : ");
                    blStatus = false; throw new Exception("Mail server name not found");
                }

                if (string.IsNullOrEmpty(MailServerPort.Trim()))
                {
                    oLogger.LogDebugMessage("Mail server port not found : ");
                    blStatus = false; throw new Exception("Mail server port not found");
                }

                if (string.IsNullOrEmpty(ToUser.Trim()))
                {
                    oLogger.LogDebugMessage("Receiver not found : ");
                    blStatus = false; throw new Exception("Receiver not found");
                }

                if (string.IsNullOrEmpty(FromUser.Trim()))
                {
                    oLogger.LogDebugMessage("Sender not found : ");
                    blStatus = false; throw new Exception("Sender not found");
                }

                // The footer is appended before the body is chosen below, so it is part of the
                // HTML-decoded text when IsBodyHtml is set.
                MailMessage = MailMessage + Environment.NewLine + Environment.NewLine + Environment.NewLine + "This email is automatically generated by system. Please do not reply.";

                MailMessage oMail = new MailMessage();
                oMail.Subject = MailSubject;
                if (AsAttachment)
                {
                    oMail.Body = MailMessage;
                    oMail.IsBodyHtml = false;
                }
                else
                {
                    oMail.IsBodyHtml = IsBodyHtml;
                    if (IsBodyHtml)
                        oMail.Body = HttpUtility.HtmlDecode(MailMessage);
                    else
                        oMail.Body = MailMessage;
                }

                oMail.From = new MailAddress(FromUser, "EQConnect Support");

                // Addresses are comma-separated and empty entries are skipped, so "a@x,,b@x" adds
                // two recipients. An entry of only spaces is trimmed to "" and makes MailAddress
                // throw, which ends in false.
                if (!string.IsNullOrEmpty(ToUser.ToString()))
                {
                    string[] sTo = ToUser.Split(Convert.ToChar(","));

                    for (int i = 0; i <= sTo.Length - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(sTo[i].ToString()))
                            oMail.To.Add(new MailAddress(sTo[i].Trim()));
                    }
                }

                if (!string.IsNullOrEmpty(CCUser.ToString()))
                {
                    string[] sCC = CCUser.Split(Convert.ToChar(","));

                    for (int i = 0; i <= sCC.Length - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(sCC[i].ToString()))
                            oMail.CC.Add(new MailAddress(sCC[i].Trim()));
                    }
                }


                try
                {
                    SmtpClient smtp = new SmtpClient();

                    PelroRioConfigurationProviderService objConfigurationProvider = new PelroRioConfigurationProviderService();

                    string SMTP_Anonymous_Authentication_YN = "";
                    SMTP_Anonymous_Authentication_YN = objConfigurationProvider.GetTextValue("SMTP_Anonymous_Authentication_YN", Convert.ToInt32(EntityID));
                    oLogger.LogDebugMessage("SMTP_Anonymous_Authentication_YN : " + SMTP_Anonymous_Authentication_YN);
                    // Anonymous authentication (Y or YES, any case) uses the process's default
                    // credentials; otherwise the configured user and password are sent.
                    if (SMTP_Anonymous_Authentication_YN.ToUpper() == "Y" | SMTP_Anonymous_Authentication_YN.ToUpper() == "YES")
                    { smtp.UseDefaultCredentials = true; }
                    else
                    {
                        smtp.Credentials = new NetworkCredential(USERID, Password);
                    }

                    smtp.Host = HOSTNAME;

                    if (SSLEnabled)
                    {
                        smtp.EnableSsl = true;
                    }
                    else
                    {
                        smtp.EnableSsl = false;
                    }
                    // A non-numeric port throws FormatException, which the outer handler catches
                    // instead of the SmtpException handler; both paths return false.
                    if (!string.IsNullOrEmpty(MailServerPort))
                    {
                        smtp.Port = Convert.ToInt32(MailServerPort.Trim());
                    }

                    oLogger.LogDebugMessage("Trying mail sending...");
                    smtp.Send(oMail);
                    oLogger.LogDebugMessage("Mail sent successfully.");
                    blStatus = true;
                }
                catch (SmtpException exsmtp)
                {
                    oLogger.LogErrorMessage("SendEmail smtpex exception : " + Environment.NewLine + exsmtp.ToString());
                    blStatus = false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("SendToolEmail exception : " + Environment.NewLine + ex.ToString());
                blStatus = false;
            }

            return blStatus;
        }

        /// <summary>
        /// Uses a new DB_SSIImport without a logger and returns its label unchanged, such as "W0"
        /// when nothing was exported today. Errors are logged through the service logger and
        /// rethrown. This operation has a reply, unlike Import_File, so the caller receives the
        /// fault.
        /// </summary>
        public string H_Window()
        {
            try
            {
                objSSIImport = new DB_SSIImport();
                return objSSIImport.H_Window();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function H_window");
                throw ex;
            }
        }
    }
}
