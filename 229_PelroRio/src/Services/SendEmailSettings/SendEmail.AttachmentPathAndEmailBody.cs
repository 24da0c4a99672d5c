/*
 * Turns generated documents into email bodies and attachment files, and prepares the SMTP client,
 * monitor record, settings and password that sending needs. Document bytes come either from the
 * DocumentGeneration service or from SendEmailSetting_DB queries, are written into a temp
 * directory taken from per-entity configuration, and are then either returned as a file path
 * (attachments) or read back as HTML text and deleted (bodies). The methods share the fields
 * systemTempPAth, sFilePath and objDB, so each call overwrites what the previous call left there.
 * Most failures are logged and reported as an empty string or false rather than thrown.
 */
namespace PelroRio.Services.SendEmailSettings
{
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.ServiceModel.Web;
    using System.Net.Mail;
    using System.Net;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel;

    using PelroRio.DataContracts.SendEmailSettings;
    using PelroRio.NDLib.Common.Utils;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Cryptography;
    using PelroRio.NDLib.Core.LogWriting;
    using PelroRio.SVCLib.MSSqlManager.Connections;
    using PelroRio.NDLib.Core.Market;
    using PelroRio.NDLib.Core.Common;

    using Aspose.Email.Mail;
    using Aspose.Email.Mapi;
    using Aspose.Email.Clients.Smtp;
    using Aspose.Email.Clients;
    using SR_DocGen_Helper;

    
    using Aspose.Email.MessageConversion;
    using Aspose.Email.Exceptions;
    
    public partial class SendEmail : ISendEmailSetting
    {
        #region "Get Attachement File For Const.Auto"

        /// <summary>
        /// Writes FileArray to a temp file named after AttachmentFileFullPath's base name plus
        /// FileExtension and returns that full path, or "" on any failure. The directory comes from
        /// the entity's DOCGEN_TEMP_PATH_Attachment setting, falling back to the system temp path
        /// when that is blank. Example: setting "C:\tmp", AttachmentFileFullPath
        /// "D:\out\Stmt01.docx", FileExtension "pdf" gives "C:\tmp\Stmt01.pdf". The name has no
        /// unique part, so a second call for the same base name overwrites the first file.
        /// _Deal_no, FileName and EmailEvent are not read.
        /// </summary>
        private string GetAttachmentFilePath(byte[] FileArray, int Entity_ID, string _Deal_no, string FileName, string FileExtension, string EmailEvent, string AttachmentFileFullPath)
        {
            string FileName1 = "";
            try
            {
                systemTempPAth = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH_Attachment", Convert.ToInt64(Entity_ID), "");
                // Only an empty string triggers the fallback; the configuration call is given ""
                // as its default.
                if (systemTempPAth == "")
                {
                    systemTempPAth = System.IO.Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }
                // The fallback directory is checked too, so a configured path that does not exist
                // ends the call with "" and an error log instead of creating the directory.
                if (System.IO.Directory.Exists(systemTempPAth))
                {
                    FileName1 = System.IO.Path.GetFileNameWithoutExtension(AttachmentFileFullPath);
                    // A blank or null AttachmentFileFullPath gives an empty base name, so no file
                    // is written and "" is returned.
                    if (FileName1 != "")
                    {
                        sFilePath = systemTempPAth + "\\" + FileName1 + "." + FileExtension;
                        // The replacement runs over the whole path, directory part included, not
                        // just the file name.
                        sFilePath = sFilePath.Replace("|", "_"); //file name will contain | so replacing that.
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

                // File.Create truncates any existing file of the same name; a null FileArray
                // throws here and the catch turns it into "".
                using (Stream source = System.IO.File.Create(sFilePath))
                {
                    source.Write(FileArray, 0, FileArray.Length);
                }

                // Pauses the thread for one second before the existence check, so every successful
                // call takes at least that long.
                System.Threading.Thread.Sleep(1000);

                // The path is returned only if the file can be seen after writing; callers treat
                // "" as "nothing to attach".
                if (System.IO.File.Exists(sFilePath))
                {
                    return sFilePath; // return attachment full file path with name
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Same job as the overload above, but reads the DOCGEN_TEMP_PATH setting and builds a name
        /// that cannot collide with earlier runs: base name, TypeFor and the value of
        /// GenerateRandomAlfaNumeric, joined by underscores. Example: base "Stmt01", TypeFor
        /// "Body", extension "html" gives "C:\tmp\Stmt01_Body_&lt;random part&gt;.html".
        /// GetEmailBodyForClientNotification calls it with TypeFor "Body", so the returned value
        /// there is a file path, not HTML text.
        /// </summary>
        private string GetAttachmentFilePath(byte[] FileArray, int Entity_ID, string _Deal_no, string FileName, string FileExtension, string EmailEvent, string AttachmentFileFullPath, string TypeFor)
        {
            string FileName1 = "";
            try
            {
                systemTempPAth = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Convert.ToInt64(Entity_ID), "");
                if (systemTempPAth == "")
                {
                    systemTempPAth = System.IO.Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }
                if (System.IO.Directory.Exists(systemTempPAth))
                {
                    // Rebuilds the shared objDB field with the current LoginId and log setting
                    // before the path is built.
                    objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    FileName1 = System.IO.Path.GetFileNameWithoutExtension(AttachmentFileFullPath);
                    if (FileName1 != "")
                    {
                        // The TypeFor and random parts keep body and attachment files made from
                        // the same source document apart in the same directory.
                        sFilePath = systemTempPAth + "\\" + FileName1 + "_" + TypeFor + "_" + GenerateRandomAlfaNumeric() + "." + FileExtension;
                        sFilePath = sFilePath.Replace("|", "_"); //file name will contain | so replacing that.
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
                Logit.LogDebugMessage("sFilePath : " + sFilePath);
                // WriteAllBytes creates or overwrites the file in one call and closes it before
                // the existence check below.
                System.IO.File.WriteAllBytes(sFilePath, FileArray);
                
                if (System.IO.File.Exists(sFilePath))
                {
                    return sFilePath; // return attachment full file path with name
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
        }

        #endregion

        #region "SR Email Send"
        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the DocumentGeneration service for the email document of one deal and event, writes
        /// the first response's GeneratedFileBytes to a temporary .html file, reads it back as
        /// text, deletes the file and returns the text. Returns "" when the service gives no rows,
        /// when DOCGEN_TEMP_PATH is blank or missing, or on any exception. Unlike the attachment
        /// helpers, a blank setting is not replaced by the system temp path here. Verbose debug
        /// logs are written only when Email_Show_Limited_Log is "N" in any case.
        /// </summary>
        private string GetEmailBody(int HomeEntity, string EntityCode, string EntityName, int HomeEntityLanguageId, string LoginId, string EmailAlertName, string Deal_no, long Entity_ID, string _DealType, string Email_Show_Limited_Log, string EvtCal, string Ens_Misc5)
        {
            DataTable dtHtmlFileByte = null;
            DocumentGeneration.DocGenRequest oRequestParameter = null;

            byte[] bHtml = null;

            try
            {
                Logit.LogInformationMessage("GetEmailBody : START");

                dtHtmlFileByte = new DataTable("temp");
                DocumentGeneration.DocumentGeneration oDG = new DocumentGeneration.DocumentGeneration();
                oRequestParameter = new DocumentGeneration.DocGenRequest();
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oRequestParameter object created.");
                }
                DocumentGeneration.DocGenResponse[] oResponseParameter = new DocumentGeneration.DocGenResponse[0];
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oResponseParameter object created.");
                }
                oRequestParameter.HomeEntityId = HomeEntity;
                oRequestParameter.HomeEntityCode = EntityCode;
                oRequestParameter.HomeEntityName = EntityName;
                oRequestParameter.HomeEntityLanguageId = HomeEntityLanguageId;
                oRequestParameter.LoginId = LoginId;
                // A non-empty EvtCal switches the request to the "RowEmail" transaction type;
                // otherwise the deal type chosen by the caller is sent.
                if (EvtCal != "")
                {
                    oRequestParameter.Misc5 = EvtCal.Trim();
                    oRequestParameter.TransactionType = "RowEmail";
                }
                else
                {
                    oRequestParameter.TransactionType = _DealType;
                }

                oRequestParameter.TransactionEventCode = EmailAlertName;
                oRequestParameter.BulkTransactionNumber = Deal_no;
                oRequestParameter.DocumentGenerationCallingFrom = "EmailService";
                // The source-system text is "GenerationSystem=" plus the host name plus whatever
                // GenerationSystemDetails returns, which may be "".
                oRequestParameter.DocumentGenerationSourceSystem = "GenerationSystem=" + System.Net.Dns.GetHostName() + GenerationSystemDetails();
                oRequestParameter.Misc5 = Ens_Misc5;
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("Before GenerateDocument call.");
                }
                oResponseParameter = oDG.GenerateDocument(oRequestParameter);
                Logit.LogInformationMessage("After GenerateDocument call.");

                // Only the first row of the converted response is used below; any further
                // generated documents are ignored.
                dtHtmlFileByte = oResponseParameter.ToDataTable<DocumentGeneration.DocGenResponse>();
                if (dtHtmlFileByte.Rows.Count == 0)
                {
                    Logit.LogErrorMessage("GetEmailBody : dtHtmlFileByte return 0 rows so email body is not created.");
                    return "";
                }

                // This local shadows the systemTempPAth field, but sFilePath below is still the
                // shared field.
                string systemTempPAth = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (systemTempPAth == "")
                {
                    Logit.LogInformationMessage("GetEmailBody : ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                    return "";
                }
                if (System.IO.Directory.Exists(systemTempPAth))
                {
                    // The file name is the alert name, an underscore, the deal number and a time
                    // stamp of the call, with no separator between deal number and time stamp.
                    sFilePath = systemTempPAth + "\\" + EmailAlertName + "_" + Deal_no + System.DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".html";
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("GetEmailBody : Temp path for Reading template exists path is , " + sFilePath);
                    }
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }

                // The cast assumes the GeneratedFileBytes column holds a byte array; any other
                // value throws and the caller receives "".
                bHtml = (byte[])dtHtmlFileByte.Rows[0]["GeneratedFileBytes"];
                Logit.LogInformationMessage("aBytes : " + bHtml.Length);

                using (System.IO.FileStream fs = new System.IO.FileStream(sFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    fs.Write(bHtml, 0, bHtml.Length);
                    fs.Close();
                }

                Logit.LogInformationMessage("GetEmailBody : Byte array fill in file name= " + sFilePath);

                if (System.IO.File.Exists(sFilePath))
                {
                    // ReadAllText decodes by any byte-order mark and otherwise as UTF-8, so the
                    // returned body is only as correct as the generator's encoding.
                    string strHtml = System.IO.File.ReadAllText(sFilePath);
                    // The temp file is removed once read, so only the returned string remains of
                    // it.
                    System.IO.File.Delete(sFilePath);
                    Logit.LogInformationMessage("GetEmailBody : file " + sFilePath + " Deleted successfully");
                    return strHtml; // return mail body 
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailBody : Error occurred while docx to html conversion " + ex.ToString());
                return "";
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBody : END");
                // The finally block runs after every return above, so the START/END log pair is
                // always written and the response table is disposed.
                if (dtHtmlFileByte != null)
                {
                    dtHtmlFileByte.Dispose();
                }
                oRequestParameter = null;
            }
        }

        /// <summary>
        /// Sends the same document-generation request as GetEmailBody, without the extra Misc5
        /// value, and then discards the response. Nothing is written to disk and no body is
        /// returned, so its only effects are the GenerateDocument call itself and the log lines. An
        /// empty response is only logged, and exceptions are logged and swallowed.
        /// </summary>
        private void GetEmailBodyByEmail(int HomeEntity, string EntityCode, string EntityName, int HomeEntityLanguageId, string LoginId, string EmailAlertName, string Deal_no, long Entity_ID, string _DealType, string Email_Show_Limited_Log, string EvtCal)
        {
            DataTable dtHtmlFileByte = null;
            DocumentGeneration.DocGenRequest oRequestParameter = null;
           
            try
            {
                Logit.LogInformationMessage("GetEmailBody : START");

                dtHtmlFileByte = new DataTable("temp");
                DocumentGeneration.DocumentGeneration oDG = new DocumentGeneration.DocumentGeneration();
                oRequestParameter = new DocumentGeneration.DocGenRequest();
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oRequestParameter object created.");
                }
                DocumentGeneration.DocGenResponse[] oResponseParameter = new DocumentGeneration.DocGenResponse[0];
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oResponseParameter object created.");
                }
                oRequestParameter.HomeEntityId = HomeEntity;
                oRequestParameter.HomeEntityCode = EntityCode;
                oRequestParameter.HomeEntityName = EntityName;
                oRequestParameter.HomeEntityLanguageId = HomeEntityLanguageId;
                oRequestParameter.LoginId = LoginId;
                if (EvtCal != "")
                {
                    oRequestParameter.Misc5 = EvtCal.Trim();
                    oRequestParameter.TransactionType = "RowEmail";
                }
                else
                {
                    oRequestParameter.TransactionType = _DealType;
                }
                oRequestParameter.TransactionEventCode = EmailAlertName;
                oRequestParameter.BulkTransactionNumber = Deal_no;
                oRequestParameter.DocumentGenerationCallingFrom = "EmailService";
                oRequestParameter.DocumentGenerationSourceSystem = "GenerationSystem=" + System.Net.Dns.GetHostName() + GenerationSystemDetails();

                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("Before GenerateDocument call.");
                }
                oResponseParameter = oDG.GenerateDocument(oRequestParameter);
                Logit.LogInformationMessage("After GenerateDocument call.");

                dtHtmlFileByte = oResponseParameter.ToDataTable<DocumentGeneration.DocGenResponse>();
                if (dtHtmlFileByte.Rows.Count == 0)
                {
                    Logit.LogErrorMessage("GetEmailBody : dtHtmlFileByte return 0 rows so email body is not created.");
                }
                return;
               
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailBody : Error occurred while docx to html conversion " + ex.ToString());
                return;
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBody : END");
                if (dtHtmlFileByte != null)
                {
                    dtHtmlFileByte.Dispose();
                }
                oRequestParameter = null;
            }
        }

        /// <summary>
        /// Reads the stored body document for a deal and alert through
        /// GetAttachmentFileByteBody_ClientAction and writes it to a uniquely named temp file with
        /// the "Body" overload of GetAttachmentFilePath. The return value is that file's full path,
        /// not HTML text. The bytes, extension and source path come from the first row's
        /// GeneratedFileBytes, OutPutExtension and Document_Output_Path columns. An empty result
        /// table makes Rows[0] throw, which is logged and returns "".
        /// </summary>
        private string GetEmailBodyForClientNotification(string EmailAlertName, string Deal_no, string Email_Show_Limited_Log, long Entity_ID)
        {
            DataTable dtHtmlFileByte = null;
            try
            {
                SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("GetEmailBodyForClientNotification : START");
                // This empty table is replaced by the query result on the next line.
                dtHtmlFileByte = new DataTable("temp");
                dtHtmlFileByte = objDB.GetAttachmentFileByteBody_ClientAction(Deal_no, EmailAlertName);
                return GetAttachmentFilePath((byte[])dtHtmlFileByte.Rows[0]["GeneratedFileBytes"], Convert.ToInt32(Entity_ID), Deal_no, EmailAlertName, dtHtmlFileByte.Rows[0]["OutPutExtension"].ToString(), EmailAlertName.ToString(), dtHtmlFileByte.Rows[0]["Document_Output_Path"].ToString(), "Body");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailBodyForClientNotification : Error occurred while docx to html conversion " + ex.ToString());
                return "";
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBodyForClientNotification : END");
            }
        }

        /// <summary>
        /// Corporate-action version of GetEmailBody: builds a DocumentGeneration request whose
        /// BulkTransactionNumber joins the deal number and customer id with "~" (deal "D100",
        /// customer "C7" gives "D100~C7"), then writes, reads back and deletes the returned HTML
        /// just as GetEmailBody does. Returns "" when the service gives no rows or the temp path is
        /// blank or missing. Any exception, including an empty or null
        /// dtAttachmentEventFromEmailEvents, returns the fixed body "PFA,&lt;br&gt;&lt;/br&gt;"
        /// instead of "".
        /// </summary>
        private string GetEmailBodyCorpAction(int HomeEntity, string EntityCode, string EntityName, int HomeEntityLanguageId, string LoginId, string EmailAlertName, string Deal_no, long Entity_ID, string _DealType, string Email_Show_Limited_Log, string customer_id, string mode, DataTable dtAttachmentEventFromEmailEvents)
        {
            string bHtml = "";
            try
            {
                SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                Logit.LogInformationMessage("GetEmailBody : START");

                DataTable dtHtmlFileByte = new DataTable("temp");
                DocumentGeneration.DocumentGeneration oDG = new DocumentGeneration.DocumentGeneration();
                DocumentGeneration.DocGenRequest oRequestParameter = new DocumentGeneration.DocGenRequest();
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oRequestParameter object created.");
                }
                DocumentGeneration.DocGenResponse[] oResponseParameter = new DocumentGeneration.DocGenResponse[0];
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("oResponseParameter object created.");
                }
                oRequestParameter.HomeEntityId = HomeEntity;
                oRequestParameter.HomeEntityCode = EntityCode;
                oRequestParameter.HomeEntityName = EntityName;
                oRequestParameter.HomeEntityLanguageId = HomeEntityLanguageId;
                oRequestParameter.LoginId = LoginId;
                oRequestParameter.DocumentGenerationCallingFrom = EmailAlertName;
                
                oRequestParameter.TransactionType = _DealType;
                // Reads Rows[0] of the event table, so a table with no rows throws here and the
                // method falls through to the fixed fallback body.
                Logit.LogDebugMessage("123" + dtAttachmentEventFromEmailEvents.Rows[0]["Data_Value"].ToString());
                oRequestParameter.TransactionEventCode = EmailAlertName;
                if (EmailAlertName.ToUpper() != "CORPACTIONMAIL")
                { oRequestParameter.TransactionEventCode = EmailAlertName; }
                // The customer id travels inside the bulk transaction number, letting one deal
                // yield a separate document per customer.
                oRequestParameter.BulkTransactionNumber = Deal_no + "~" + customer_id;

                oRequestParameter.DocumentGenerationCallingFrom = "EmailService";
                oRequestParameter.DocumentGenerationSourceSystem = "GenerationSystem=" + System.Net.Dns.GetHostName() + GenerationSystemDetails();

                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("Before GenerateDocument call.");
                }
                oResponseParameter = oDG.GenerateDocument(oRequestParameter);
                Logit.LogInformationMessage("After GenerateDocument call.");
                dtHtmlFileByte = oResponseParameter.ToDataTable<DocumentGeneration.DocGenResponse>();
                if (dtHtmlFileByte.Rows.Count == 0)
                {
                    Logit.LogErrorMessage("GetEmailBody : dtHtmlFileByte return 0 rows so email body is not created.");
                    return "";
                }

                string systemTempPAth = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (systemTempPAth == "")
                {
                    Logit.LogInformationMessage("GetEmailBody : ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                    return "";
                }
                if (System.IO.Directory.Exists(systemTempPAth))
                {
                    sFilePath = systemTempPAth + "\\" + EmailAlertName + "_" + Deal_no + System.DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".html";
                    Logit.LogInformationMessage("GetEmailBody : Temp path for Reading template exists path is , " + sFilePath);
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }

                // Only the first generated document is used, as in GetEmailBody.
                byte[] bHtml1 = (byte[])dtHtmlFileByte.Rows[0]["GeneratedFileBytes"];
                Logit.LogInformationMessage("aBytes : " + bHtml1.Length);
                System.IO.FileStream fs = new System.IO.FileStream(sFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                fs.Write(bHtml1, 0, bHtml1.Length);
                fs.Close();
                Logit.LogInformationMessage("GetEmailBody : Byte array fill in file name= " + sFilePath);

                if (System.IO.File.Exists(sFilePath))
                {
                    bHtml = System.IO.File.ReadAllText(sFilePath);
                    System.IO.File.Delete(sFilePath);
                    Logit.LogInformationMessage("GetEmailBody : file " + sFilePath + " Deleted successfully");
                    Logit.LogDebugMessage("-----------------------------------------------");
                    // The whole HTML body is written to the debug log between the two separator
                    // lines.
                    Logit.LogDebugMessage(bHtml);
                    Logit.LogDebugMessage("-----------------------------------------------");
                    return bHtml; // return mail body 
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailBody : Error occurred while docx to html conversion " + ex.ToString());
                // Unlike the other body builders, a failure here still gives the caller a minimal
                // non-empty body.
                return "PFA,<br></br>";
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBody : END");
            }
        }

        /// <summary>
        /// Builds a comma-prefixed list of MAC, first IP address, first subnet and first default
        /// gateway for every IP-enabled network adapter, using the WMI class
        /// Win32_NetworkAdapterConfiguration. Example for one adapter:
        /// ",MACAddress=...,IpAddress=...,SubNet=...,DefaultGateway=...". With no enabled adapters
        /// the result is "". Any exception, such as an enabled adapter whose gateway array is null,
        /// makes the whole result "", so the request then carries only the host name.
        /// </summary>
        private string GenerationSystemDetails()
        {
            StringBuilder strDetails = null;
            System.Management.ManagementObjectCollection moc = null;
            try
            {
                System.Management.ManagementClass objMClass = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = objMClass.GetInstances();
                strDetails = new StringBuilder();
                strDetails.Append("");
                if (moc != null)
                {
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        if (Convert.ToBoolean(mo["ipEnabled"]))
                        {
                            var ipaddress = (string[])mo["IPAddress"];
                            var subnet = (string[])mo["IPSubnet"];
                            var gateway = (string[])mo["DefaultIPGateway"];
                            // The null-conditional leaves an empty value after "MACAddress=" when
                            // the adapter reports no MAC.
                            strDetails.Append(",MACAddress=" + mo["MACAddress"]?.ToString());
                            strDetails.Append(",IpAddress=" + ipaddress[0]);
                            strDetails.Append(",SubNet=" + subnet[0]);
                            strDetails.Append(",DefaultGateway=" + gateway[0]);
                        }
                    }
                }
                return strDetails.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Writes FileArray to the configured temp directory as a PDF whose name comes from the
        /// database through GetAttachmentFileName for the deal, and returns the full path or "" on
        /// any failure. Like the first overload, it falls back to the system temp path when
        /// DOCGEN_TEMP_PATH is blank. The extension is always ".pdf", whatever the bytes hold, and
        /// an existing file of the same name is overwritten.
        /// </summary>
        private string GetAttachmentFilePath(byte[] FileArray, int Entity_ID, string _Deal_no)
        {
            string sAttachmentFilePath = "";
            string FileName = "";
            try
            {
                systemTempPAth = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Convert.ToInt64(Entity_ID), "");
                if (systemTempPAth == "")
                {
                    systemTempPAth = System.IO.Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }
                if (System.IO.Directory.Exists(systemTempPAth))
                {
                    objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    FileName = objDB.GetAttachmentFileName(_Deal_no);
                    Logit.LogDebugMessage("GetAttachmentFileName function return attachment file name as " + FileName);
                    // An empty name from the database means nothing can be attached, so the method
                    // stops before writing any file.
                    if (FileName != "")
                    {
                        sAttachmentFilePath = systemTempPAth + "\\" + FileName + ".pdf";
                        sAttachmentFilePath = sAttachmentFilePath.Replace("|", "_"); //file name will contain | so replacing that.
                        Logit.LogInformationMessage("Temp path for Reading attachment file exists path is , " + sAttachmentFilePath);
                    }
                    else
                    {
                        Logit.LogInformationMessage("Temp file path for attachment is blank file can not be attached , " + sAttachmentFilePath);
                        return "";
                    }
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }
                System.IO.File.WriteAllBytes(sAttachmentFilePath, FileArray);
                if (System.IO.File.Exists(sAttachmentFilePath))
                {
                    return sAttachmentFilePath; // return attachment full file path with name
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Replaces the caller's SmtpClient through the ref parameter with one set up from
        /// objPAram's host, port, SSL flag and authentication choice. Problems with sender
        /// credentials are not thrown; they are added to FailureReasons as "Sender Email or
        /// password is not valid,", so callers must check that builder before sending. An exception
        /// is logged and swallowed, and by then SmtpServer may already hold a partly configured
        /// client.
        /// </summary>
        private void InitializeSMTPObject(ref System.Net.Mail.SmtpClient SmtpServer, MonitorTableParameter objPAram, System.Text.StringBuilder FailureReasons)
        {
            try
            {
                Logit.LogInformationMessage("InitializeSMTPObject START");
                SmtpServer = new System.Net.Mail.SmtpClient();
                SmtpServer.Host = objPAram.ED_SMTPSeverName;
                SmtpServer.Port = objPAram.ED_SMTPPortNo;
                Logit.LogInformationMessage("Host : " + objPAram.ED_SMTPSeverName + " Port : " + objPAram.ED_SMTPPortNo);
                if (objPAram.ED_IsSSL == true)
                {
                    SmtpServer.EnableSsl = true;
                    // This compares the Email_Show_Limited_Log field, not a parameter, and
                    // compares it case-sensitively with "N".
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Enable_SSL " + objPAram.ED_IsSSL);
                    }
                }
                else
                {
                    SmtpServer.EnableSsl = false;
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Enable_SSL " + objPAram.ED_IsSSL);
                    }
                }
                Logit.LogDebugMessage("InitializeSMTPObject " + objPAram.ED_UserAuthentication);

                if (objPAram.ED_UserAuthentication == true)
                {
                    Logit.LogInformationMessage("SendEmailUsingEmailSettingS : UserAuthentication : use username/email id and password for authentication");

                    // Credentials are set only when the sender address passes Core_Validator and
                    // the decrypted password is not blank; otherwise the client is left with no
                    // credentials.
                    if (PelroRio.NDLib.Core.Com.Core_Validator.IsValidEmail(objPAram.ED_SenderEmail.ToString()) && objPAram.ED_UserPAsswordNonPublic != "")
                    {
                        SmtpServer.Credentials = new System.Net.NetworkCredential(objPAram.ED_SenderEmail.ToString(), objPAram.ED_UserPAsswordNonPublic);
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with user email id and password.");

                        // A non-empty ED_UserName replaces the sender-address login set just
                        // above, so the user name wins when both are present; the sender address
                        // is used only when ED_UserName is "".
                        if (objPAram.ED_UserName != "")
                        {
                            SmtpServer.Credentials = new System.Net.NetworkCredential(objPAram.ED_UserName.ToString(), objPAram.ED_UserPAsswordNonPublic);
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with user name and password., relay server");
                        }
                        else
                        {
                            SmtpServer.Credentials = new System.Net.NetworkCredential(objPAram.ED_SenderEmail.ToString(), objPAram.ED_UserPAsswordNonPublic);
                            Logit.LogInformationMessage("SendEmailUsingEmailSettingS : User authenticate with Sender email id and password., non relay server");
                        }
                    }
                    else
                    {
                        Logit.LogInformationMessage("SendEmailUsingEmailSettingS : Sender email id is not valid or Userpassword is blank, email will not send by using this.");
                        FailureReasons.Append("Sender Email or password is not valid").Append(",");
                    }
                }
                else
                {
                    // Without user authentication, the client delivers over the network and uses
                    // the process's default credentials only when the UseEmailDefaultCredential
                    // setting is "YES" or "Y" in any letter case.
                    SmtpServer.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                    if ((UseEmailDefaultCredential.ToUpper() == "YES") || (UseEmailDefaultCredential.ToUpper() == "Y"))
                    {
                        SmtpServer.UseDefaultCredentials = true;
                        Logit.LogInformationMessage("Config value UseEmailDefaultCredential : " + UseEmailDefaultCredential);
                    }
                    else { Logit.LogInformationMessage("Config value UseEmailDefaultCredential_1 : " + UseEmailDefaultCredential); }
                    Logit.LogInformationMessage("SendEmailUsingEmailSettingS : UserAuthentication : use network uid and password for authentication");
                }

                return;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InitializeSMTPObject : " + ex.ToString());
                return;
            }
            finally
            {
                Logit.LogDebugMessage("END InitializeSMTPObject");
            }
        }

        /// <summary>
        /// Builds a one-row table with the InsertIntoMonitorDOCGENDTO schema describing this email
        /// attempt and inserts it through SendEmailSetting_DB.InsertIntoMonitor, returning that
        /// call's result. The dtInsertIntoMonitor argument is only used as a local variable: a new
        /// table is assigned at once, and the caller's reference is not changed. Exceptions are
        /// logged with their message and give false.
        /// </summary>
        private bool InsertIntoMonitorUsingVerification(DealType _dealType, DealSubType _DealSubType, DataType _DataType, string _DealNo, string EmailStatus, DataTable dtInsertIntoMonitor, MonitorTableParameter objPAram)
        {
            try
            {
                Logit.LogInformationMessage("Inside InsertIntoMonitorUsingOTP function");
                dtInsertIntoMonitor = new List<InsertIntoMonitorDOCGENDTO>().ToDataTable<InsertIntoMonitorDOCGENDTO>();
                DataRow dr = null;
                dr = dtInsertIntoMonitor.NewRow();
                dr["Ed_Type"] = _dealType.ToString();
                dr["Ed_Subtype"] = _DealSubType.ToString();
                dr["Ed_ProductCode"] = objPAram.Ed_ProductCode.ToString() != null ? objPAram.Ed_ProductCode.ToString() : "";
                dr["Ed_Ref_No"] = _DealNo;
                // Ed_data always holds the UTF-16 bytes of the literal "html template", not the
                // real body.
                byte[] bb = System.Text.Encoding.Unicode.GetBytes("html template");
                dr["Ed_data"] = (byte[])bb;
                dr["Ed_data_type"] = _DataType.ToString();
                // The setting-id column receives the deal type's name, the same value as Ed_Type.
                dr["Ed_Email_Setting_ID"] = _dealType.ToString();
                // Null strings are stored as "" so that no text column gets a null from these
                // fields.
                dr["SMTPSeverName"] = objPAram.ED_SMTPSeverName != null ? objPAram.ED_SMTPSeverName : "";
                dr["SMTPPortNo"] = objPAram.ED_SMTPPortNo.ToString();
                dr["UserPAssword"] = objPAram.ED_UserPAssword != null ? objPAram.ED_UserPAssword : "";
                dr["SenderName"] = objPAram.ED_SenderName != null ? objPAram.ED_SenderName : "";
                dr["SenderEmail"] = objPAram.ED_SenderEmail != null ? objPAram.ED_SenderEmail : "";
                dr["UserAuthentication"] = objPAram.ED_UserAuthentication;
                dr["IsSSL"] = objPAram.ED_IsSSL;
                dr["EmailTemplatePath"] = "";
                dr["ED_Date"] = objPAram.ED_Date;
                dr["ED_EmailStatus"] = EmailStatus;
                dr["ED_FailureReasons"] = objPAram.ED_FailureReasons != null ? objPAram.ED_FailureReasons : "";
                dtInsertIntoMonitor.Rows.Add(dr);
                // AcceptChanges marks the new row as Unchanged before the table is handed to
                // InsertIntoMonitor.
                dtInsertIntoMonitor.AcceptChanges();

                Logit.LogErrorMessage("InsertIntoMonitorUsingIntmapSetting : Function execution start....");
                SendEmailSetting_DB objEMailMonitor = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                if (objEMailMonitor.InsertIntoMonitor(dtInsertIntoMonitor))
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
            catch (Exception exe)
            {
                Logit.LogErrorMessage("InsertIntoMonitorUsingIntmapSetting " + exe.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the settings table from SendEmailSetting_DB.GetEmailSettings for the deal,
        /// setting name and file path, after rebuilding the shared objDB field. The "Dummy" table
        /// made first is replaced by the query result.
        /// </summary>
        internal System.Data.DataTable GetEmailSettings(string _Deal_No, string _EmailSetting, string _FilePath)
        {
            System.Data.DataTable dtReturn = null;
            try
            {
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                dtReturn = new DataTable("Dummy");
                dtReturn = objDB.GetEmailSettings(_Deal_No, _EmailSetting, _FilePath);
                return dtReturn;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailSettings " + ex.Message);
                // Unlike the other helpers, failures here are rethrown, wrapped as
                // PelroRioServiceException, so they reach the service caller.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Decrypts EncryptedPassword with SaltValue through PELRORIO_ED_PROCESSOR in the
        /// PELRORIO_AGENT_CLIENT context and returns the plain value. Both inputs are trimmed
        /// first. Any failure, such as a null argument, is logged and returns string.Empty, so a
        /// blank password means decryption did not succeed.
        /// </summary>
        private string GetUserEncryptedPassword(string SaltValue, string EncryptedPassword)
        {
            string _DecrptedPassword = string.Empty;
            try
            {
                Logit.LogInformationMessage("START GetUserEncryptedPassword");
                _DecrptedPassword = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(SaltValue.ToString().Trim(), EncryptedPassword.ToString().Trim(), PelroRioCyptoContext.PELRORIO_AGENT_CLIENT)).Get_Decrypted_Val();
                return _DecrptedPassword;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetUserEncryptedPassword " + ex.Message);
                return _DecrptedPassword;
            }
        }

        /// <summary>
        /// Looks only at row 0 and only at columns from index 1 on, counting values whose string
        /// form is empty; DBNull and null-like values count because their ToString() is "". Returns
        /// false when every checked column is blank and true when at least one has a value.
        /// Example: columns [Id, A, B, C] with row 0 = [5, "", DBNull, ""] gives 3 blanks out of 3,
        /// so false. A one-column table returns false without reading any row; a table with several
        /// columns and no rows throws.
        /// </summary>
        public bool HasAllNullOrBlankRows(DataTable table)
        {
            var blankNullRows = table.Columns.Count - 1;
            var nullCount = 0;
            for (var iRow = 1; iRow < table.Columns.Count; iRow++)
            {
                if (String.IsNullOrEmpty(table.Rows[0][iRow].ToString()))
                {
                    nullCount++;
                }
            }

            if (blankNullRows == nullCount)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reads the whole file into a new array in one call, sizing the read by FileInfo.Length.
        /// There is no try/catch, so a missing or locked file throws to the caller.
        /// </summary>
        public byte[] FileToByteArray(string fileName)
        {
            byte[] buff = null;
            FileStream fs = new FileStream(fileName,
                                           FileMode.Open,
                                           FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            long numBytes = new FileInfo(fileName).Length;
            buff = br.ReadBytes((int)numBytes);
            fs.Close();
            return buff;
        }

        /// <summary>
        /// Thin wrapper over Core_Validator.IsValidEmail that turns any exception from the
        /// validator into false after logging it.
        /// </summary>
        public bool ValidateEmailAddress(string emailAddress)
        {
            try
            {
                if (PelroRio.NDLib.Core.Com.Core_Validator.IsValidEmail(emailAddress))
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
        #endregion
    }
}
