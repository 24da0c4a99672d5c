/*
 * Rewrites a mail's CC list against configured testing addresses, writes and attaches an
 * address-list text file, and builds password-protected attachment files in temp folders before
 * mailing. GetFilePathPath writes incoming bytes to a temp file. When the protection setting is
 * on, it passes the file by extension to a protector; the PDF, Word and MSG/EML protectors shown
 * here take the user password from GetCustomPasswordToProtectDocument. The class fields
 * systemTempPAth and sFilePath are overwritten on each call rather than held locally, and objDB
 * and Logit are shared members too. Most failures are logged and turned into empty results, while
 * the protection methods rethrow to their caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.IO;
using PelroRio.NDLib.Common.BCL.text;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.Bet;
using PelroRio.NDLib.Mid.Eet;
using PelroRio.SVCLib.Core.Base;
using System.Configuration;
using System.ServiceModel;
using PelroRio.NDLib.Common.BCL.dict;
using PelroRio.NDLib.Common.Conversion;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.DocGen.DocumentGeneration;
using System.Security.Cryptography;
using Aspose.Words;
using System.Text;
using PelroRio.Services.Market;
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using System.Net.NetworkInformation;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        #region private Methods: EmailTestingEmailID

        /// <summary>
        /// Applies the TestingEmailIDCC rows of dtTemp to the message's CC list. If every CC
        /// address appears in those rows, the list is left alone; otherwise it is rebuilt from the
        /// configured addresses plus any original CC addresses that matched. Each address added is
        /// also appended to objPAram.ED_EmailIDCC, so the monitor record shows the final CC list.
        /// Errors are logged and swallowed, so the message may be left with a partly rebuilt CC
        /// list.
        /// </summary>
        void CheckLookupEmailCC(DataTable dtTemp, MailMessage mail, MonitorTableParameter objPAram)
        {
            ArrayList arrTempCC = null;
            try
            {
                Logit.LogInformationMessage("START : CheckLookupEmailCC");
                int cntmatch = 0;

                arrTempCC = new ArrayList();

                // dtTemp is read through its Data_Type and Data_Value columns, and only rows whose
                // Data_Type is TestingEmailIDCC take part in the CC check.
                DataRow[] drTestingEmailID = dtTemp.Select("Data_Type='TestingEmailIDCC'");
                if (drTestingEmailID.Length > 0)
                {
                    Logit.LogInformationMessage("TestingEmailIDCC " + drTestingEmailID.Length.ToString());

                    for (int i = 0; i < mail.CC.Count; i++)
                    {
                        for (int j = 0; j < drTestingEmailID.Length; j++)
                        {
                            Logit.LogInformationMessage("WhitelistingCC Email " + drTestingEmailID[j]["Data_Value"].ToString());
                            // The comparison is case-insensitive on the full MailAddress text, so
                            // a CC entry that carries a display name renders with it and will not
                            // equal a bare address row.
                            if (mail.CC[i].ToString().ToUpper() == drTestingEmailID[j]["Data_Value"].ToString().ToUpper())
                            {
                                // cntmatch counts matching pairs, not distinct addresses, so a CC
                                // address listed twice in the table adds two. The later comparison
                                // with mail.CC.Count then sees a mismatch and rebuilds the list.
                                cntmatch++;

                                // Matched addresses are kept lower-cased and once each, to be
                                // re-added in the partial-match branch.
                                if (!arrTempCC.Contains(mail.CC[i].ToString().ToLower()))
                                {
                                    arrTempCC.Add(mail.CC[i].ToString().ToLower());
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logit.LogInformationMessage("TestingEmailIDCC.length=0 ");
                }

                if (cntmatch == 0)
                {
                    mail.CC.Clear();

                    // Re-selects the same rows as drTestingEmailID; if there are none, the message
                    // leaves this branch with an empty CC list.
                    DataRow[] drTestingEmailID_NoCC = dtTemp.Select("Data_Type='TestingEmailIDCC'");
                    if (drTestingEmailID_NoCC.Length > 0)
                    {
                        for (int k = 0; k < drTestingEmailID_NoCC.Length; k++)
                        {
                            // Rows that fail IsValidEmail are skipped, and the Contains check
                            // keeps a value repeated in the table from being added twice.
                            if (IsValidEmail(drTestingEmailID_NoCC[k]["Data_Value"].ToString().Trim()) && !mail.CC.Contains(new MailAddress(drTestingEmailID_NoCC[k]["Data_Value"].ToString().Trim())))
                            {
                                mail.CC.Add(drTestingEmailID_NoCC[k]["Data_Value"].ToString().Trim());

                                if (objPAram.ED_EmailIDCC == "")
                                {
                                    objPAram.ED_EmailIDCC = drTestingEmailID_NoCC[k]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDCC = objPAram.ED_EmailIDCC + "," + drTestingEmailID_NoCC[k]["Data_Value"].ToString().Trim() + ",";
                                }
                            }
                        }
                    }
                    else
                    {
                        Logit.LogInformationMessage("TestingEmailIDCC.length2=0 ");
                    }

                }//Check Partital match if any email is still there after removing invalid email address as per DB Test Emailed Config
                else if (cntmatch != mail.CC.Count)
                {
                    mail.CC.Clear();//To clear wrong email
                    //for first time need to add config email as CC
                    DataRow[] drTestingEmailID_ToCC_FirstTime = dtTemp.Select("Data_Type='TestingEmailIDCC'");
                    if (drTestingEmailID_ToCC_FirstTime.Length > 0)
                    {
                        for (int k = 0; k < drTestingEmailID_ToCC_FirstTime.Length; k++)
                        {
                            if (IsValidEmail(drTestingEmailID_ToCC_FirstTime[k]["Data_Value"].ToString().Trim()) && !mail.CC.Contains(new MailAddress(drTestingEmailID_ToCC_FirstTime[k]["Data_Value"].ToString().Trim())))
                            {
                                mail.CC.Add(drTestingEmailID_ToCC_FirstTime[k]["Data_Value"].ToString().Trim());

                                if (objPAram.ED_EmailIDCC == "")
                                {
                                    objPAram.ED_EmailIDCC = drTestingEmailID_ToCC_FirstTime[k]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDCC = objPAram.ED_EmailIDCC + "," + drTestingEmailID_ToCC_FirstTime[k]["Data_Value"].ToString().Trim() + ",";
                                }
                            }
                        }
                    }
                    else
                    {
                        Logit.LogInformationMessage("TestingEmailIDCC.length3=0 ");//for debugging
                    }
                    //for now copy Matching CC email cuz we get partial match
                    foreach (object obj in arrTempCC)
                    {
                        // Matched originals in arrTempCC were already found in the table, so the
                        // Contains test stops them being added a second time when the CC
                        // collection already reports them present.
                        if (IsValidEmail(obj.ToString().Trim()) && !mail.CC.Contains(new MailAddress(obj.ToString().Trim())))
                        {
                            mail.CC.Add(obj.ToString().Trim());

                            if (objPAram.ED_EmailIDCC == "")
                            {
                                objPAram.ED_EmailIDCC = obj.ToString().Trim() + ",";
                            }
                            else
                            {
                                objPAram.ED_EmailIDCC = objPAram.ED_EmailIDCC + "," + obj.ToString().Trim() + ",";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the caller continues with whatever CC list
                // exists at that point.
                Logit.LogErrorMessage("CheckLookupEmailCC " + ex.ToString());
            }
            finally
            {
                arrTempCC = null;
                Logit.LogInformationMessage("END : CheckLookupEmailCC");
            }

        }



        /// <summary>
        /// Writes a plain-text list of the message's To and CC addresses to a temp file and
        /// attaches it to the mail. TestingEmailIDAttFilePath only supplies the base name and must
        /// exist; otherwise nothing is attached. Returns the full path of the written file and
        /// records it in objPAram.ED_EmailFileAttachment. Returns "" when either path check fails
        /// or an exception occurs.
        /// </summary>
        string AddAttachmentTestingEmailID(MailMessage mail, string TestingEmailIDAttFilePath, string deal_no, MonitorTableParameter objPAram)
        {
            StringBuilder sbLog = null;
            string fileName = string.Empty;
            System.Net.Mail.Attachment SROData = null;
            string attfilename = null;
            try
            {
                Logit.LogInformationMessage("START AddAttachmentTestingEmailID");

                #region To
                sbLog = new StringBuilder();
                // systemTempPAth is a class field. DOCGEN_TEMP_PATH is read here with entity 0,
                // and the OS temp folder is used when the setting is blank.
                systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", 0, "");
                if (systemTempPAth == "")
                {
                    systemTempPAth = Path.GetTempPath();
                    Logit.LogInformationMessage("AddAttachmentTestingEmailID : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }

                if (System.IO.Directory.Exists(systemTempPAth))
                {

                    #region write to
                    for (int k = 0; k < mail.To.Count; k++)
                    {
                        sbLog.AppendLine("TO Email ID # " + mail.To[k].ToString());
                    }
                    #endregion
                    // The separator line splits the To block from the CC block in the text file.
                    sbLog.AppendLine("-----------------------------------------------------------");

                    #region write CC
                    for (int k = 0; k < mail.CC.Count; k++)
                    {
                        sbLog.AppendLine("CC Email ID # " + mail.CC[k].ToString());
                    }

                    #endregion

                    if (System.IO.File.Exists(TestingEmailIDAttFilePath))
                    {
                        fileName = Path.GetFileNameWithoutExtension(TestingEmailIDAttFilePath);
                        // Example: TestingEmailIDAttFilePath D:\cfg\TestList.txt with deal_no D100
                        // gives TestList_D100_ followed by the GenerateRandomAlfaNumeric value and
                        // .txt.
                        fileName = fileName + "_" + deal_no + "_" + GenerateRandomAlfaNumeric() + ".txt";

                        // WriteAllText creates or overwrites the file before the Attachment
                        // constructor opens it by path.
                        System.IO.File.WriteAllText(systemTempPAth + "\\" + fileName, sbLog.ToString());

                        SROData = new System.Net.Mail.Attachment(systemTempPAth + "\\" + fileName);
                        attfilename = systemTempPAth + "\\" + fileName;

                        mail.Attachments.Add(SROData);
                        // Attachment paths are accumulated with a '|' after each one, so this path
                        // joins a pipe-separated list kept on the monitor object.
                        objPAram.ED_EmailFileAttachment = objPAram.ED_EmailFileAttachment + systemTempPAth + "\\" + fileName + "|";
                        return attfilename;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    Logit.LogInformationMessage("systemTempPAth path not found " + systemTempPAth);
                    return "";
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("AddAttachmentTestingEmailID " + ex.ToString());
                return "";
            }
            finally
            {
                fileName = null;
                sbLog = null;
                Logit.LogInformationMessage("END AddAttachmentTestingEmailID");
            }
        }

        /// <summary>
        /// Resets the listed monitor fields to empty strings, zero, false or a space status, so
        /// values from a previous email do not carry into the next record. An exception is logged
        /// at information level and leaves the later fields as they were.
        /// </summary>
        void InitilizeMonitorObject(MonitorTableParameter objPAram)
        {
            try
            {
                objPAram.ED_Customer_id = "";
                objPAram.misc1 = "";
                objPAram.misc2 = "";
                objPAram.misc3 = "";
                objPAram.misc4 = "";
                objPAram.misc5 = "";

                objPAram.Ed_DealType = "";
                objPAram.Ed_DealSubtype = "";
                objPAram.Ed_ProductCode = "";
                objPAram.Ed_Ref_No = "";
                objPAram.Ed_data_type = "";
                objPAram.Ed_Email_Setting_ID = "";

                #region Generic Email
                objPAram.ED_DealNo = "";
                objPAram.ED_EmailSettingName = "";
                objPAram.ED_DataType = "";

                objPAram.ED_SMTPSeverName = "";
                objPAram.ED_UserPAssword = "";
                objPAram.ED_UserPAsswordNonPublic = "";
                objPAram.ED_SenderName = "";
                objPAram.ED_SenderEmail = "";
                objPAram.ED_EmailTemplatePath = "";
                objPAram.ED_EmailSubject = "";
                objPAram.ED_EmailBody = "";
                objPAram.ED_EmailFileAttachment = "";
                objPAram.ED_FailureReasons = "";

                objPAram.ED_EmailAlertName = "";
                objPAram.ED_EmailGroupTo = "";
                objPAram.ED_EmailGroupCC = "";
                objPAram.ED_EmailGroupBCC = "";
                objPAram.ED_EmailIDTO = "";
                objPAram.ED_EmailIDCC = "";
                objPAram.ED_EmailIDBCC = "";

                objPAram.ED_TS_ID = "";
                objPAram.ED_Template_ID = "";
                objPAram.ED_AppUserID = "";
                objPAram.ED_Subject = "";

                objPAram.Ens_ID = "";
                objPAram.Ens_misc4 = "";
                objPAram.Ens_misc5 = "";
                objPAram.Ens_misc6 = "";
                objPAram.AttachmentFullPath = "";
                objPAram.ExecutionMode = "";
                objPAram.RestrictedEmail = "";
                #endregion

                objPAram.Product_ID = 0;
                objPAram.Entity_ID = 0;
                // Convert.ToChar(" ") yields a single space character as the blank status.
                objPAram.ED_EmailStatus = Convert.ToChar(" ");
                objPAram.ED_UserAuthentication = false;
                objPAram.ED_IsSSL = false;
                objPAram.ED_SMTPPortNo = 0;
            }
            catch (Exception ex)
            {
                Logit.LogInformationMessage("InitilizeMonitorObject : " + ex.ToString());
            }
            finally
            {
                Logit.LogInformationMessage("END InitilizeMonitorObject");
            }
        }

        /// <summary>
        /// Drops one trailing comma from the builder's text; only the last comma goes, so "a,b,"
        /// becomes "a,b" and "a,," becomes "a,". Text without a trailing comma, and an empty
        /// builder, come back unchanged. Errors such as a null builder are logged to the passed
        /// logger and return "".
        /// </summary>
        string RemoveCommaFromString(StringBuilder str, Logger Logit)
        {
            try
            {
                if (str.Length > 0)
                {
                    // When the text ends with a comma, LastIndexOf finds that final character, so
                    // Substring keeps everything before it.
                    return str.ToString().EndsWith(",") ? str.ToString().Substring(0, str.ToString().LastIndexOf(",")) : str.ToString();
                }
                return str.ToString();
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("RemoveCommaFromString " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Writes fileBytes to a uniquely named temp file, then produces the attachment at a
        /// destination path built from FileName. With Email_EnablePasswordProtectedAttachment off
        /// this is a plain copy; with it on, the extension-specific method writes a protected file.
        /// Returns the destination path, which the handlers taking it by ref may change. The temp
        /// source file is deleted in finally whether or not protection succeeds, and exceptions
        /// propagate to the caller.
        /// </summary>
        string GetFilePathPath(string ens_id, string FileName, byte[] fileBytes, string fileExtension, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, SendEmailSetting_DB objDB, string eventCode = "", string transactionType = "", string productCode = "")
        {

            // This default is always replaced by the DOCGEN_TEMP_PATH_Attachment setting before
            // use.
            string tempFoldPAth = "C:\\temp";
            bool EnablePasswordProtectedAttachment = false;
            string tempSourceFile = "";
            string tempDestinationFile = "";
            string strEnablePasswordProtectedAttachment = "";
            string AsposeLicenseFilePath = "";
            string TempdelFile = "";

            try
            {
                Logit.LogInformationMessage("START GetFilePathPath");
                strEnablePasswordProtectedAttachment = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Email_EnablePasswordProtectedAttachment", 0, "");
                tempFoldPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH_Attachment", 0, "");

                // Only YES or Y, in any case, turns protection on; any other value, including
                // blank, makes an unprotected copy.
                if (strEnablePasswordProtectedAttachment.ToUpper() == "YES" || strEnablePasswordProtectedAttachment.ToUpper() == "Y")
                {
                    EnablePasswordProtectedAttachment = true;
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=Y");
                }
                // Dots are stripped so ".pdf" and "pdf" both become "pdf", both for the source
                // name and for the switch below.
                fileExtension = fileExtension.Replace(".", "");

                // The source name starts with PN followed by a dash-free GUID and a timestamp, so
                // concurrent calls do not collide on the temp source file.
                tempSourceFile = tempFoldPAth + @"\PN" + Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("ddmmyyyHHmmssfff") + "." + fileExtension;
                // The destination keeps the caller's file name and extension with a time suffix,
                // placed in the same folder; for example, Confirm.pdf becomes Confirm_ followed by
                // the time and .pdf.
                tempDestinationFile = tempFoldPAth + @"\" + Path.GetFileNameWithoutExtension(FileName) + "_" + DateTime.Now.ToString("HHmmssfffyyyyddMM") + Path.GetExtension(FileName);

                Logit.LogInformationMessage("tempDestinationFile: " + tempDestinationFile);
                Logit.LogInformationMessage("tempSourceFile: " + tempSourceFile);

                // OpenWrite does not truncate, but the GUID in the name means the file is new, so
                // no stale bytes remain after the write.
                using (Stream file = System.IO.File.OpenWrite(tempSourceFile))
                {
                    file.Write(fileBytes, 0, fileBytes.Length);
                    // TempdelFile is set only after the write completes and is passed to the
                    // protectors. The Word and MSG/EML protectors delete it themselves; the
                    // finally block below removes it otherwise.
                    TempdelFile = tempSourceFile;
                }

                System.Threading.Thread.Sleep(1000);
                // The license path comes from the DocGen section of the INI file, not from entity
                // config. When that file is missing, protection is skipped with an error log.
                AsposeLicenseFilePath = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");

                if (EnablePasswordProtectedAttachment)
                {

                    if (System.IO.File.Exists(AsposeLicenseFilePath))
                    {
                        string fileExt = fileExtension.ToUpper().Trim();
                        // An extension not listed falls to default, which writes nothing at
                        // tempDestinationFile; that path is still returned.
                        switch (fileExt)
                        {
                            case "PDF":
                                ApplyPasswordToPdf(objDB, tempSourceFile, tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            case "DOCX":
                            case "DOC":
                                ProtectWordWithPassword(objDB, tempSourceFile, tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            case "PNG":
                                ApplyPasswordToPNG(objDB, tempSourceFile, tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, fileBytes, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            case "MSG":
                            case "EML":
                                // MSG and EML are converted to PDF, and the ref argument comes
                                // back with a .PDF extension, so the returned path names the
                                // encrypted PDF.
                                ApplyPasswordToMSG(objDB, tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, fileBytes, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            case "XPS":
                                ApplyPasswordToXPS(objDB, tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, fileBytes, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            case "JPEG":
                            case "JPG":
                                ApplyPasswordToJPG(objDB, tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, AsposeLicenseFilePath, fileBytes, TempdelFile, eventCode, transactionType, productCode);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        Logit.LogErrorMessage("nonbond lic file not found " + AsposeLicenseFilePath);
                    }
                }
                else
                {
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=N");
                    // With protection off, the temp file is copied over any file at the
                    // destination, and the source is then removed in finally.
                    File.Copy(tempSourceFile, tempDestinationFile, true);
                }


                return tempDestinationFile;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure. After the Word and MSG/EML handlers the file is
                // usually already gone, because they delete TempdelFile, which holds this same
                // path.
                if (System.IO.File.Exists(tempSourceFile))
                {
                    System.IO.File.Delete(tempSourceFile);
                }
            }
        }


        /// <summary>
        /// Encrypts the PDF at tempSourceFile with AES-256, allowing printing, and saves the result
        /// to tempDestinationFile. The user password comes from GetCustomPasswordToProtectDocument
        /// when DocGen_UseCustomPasswordToProtectDocument is YES or Y; otherwise the local password
        /// value is used. The source is left in place for GetFilePathPath's finally block to
        /// delete, and errors are logged and rethrown.
        /// </summary>
        internal void ApplyPasswordToPdf(SendEmailSetting_DB objDB, string tempSourceFile, string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Logit.LogInformationMessage("START ApplyPasswordToPdf");
            string currentTime;
            var useCustomPasswordToProtectDocument = false;
            string password = "";
            string strUseCustomPasswordToProtectDocument = "";
            try
            {
                strUseCustomPasswordToProtectDocument = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (strUseCustomPasswordToProtectDocument.ToUpper() == "YES" || strUseCustomPasswordToProtectDocument.ToUpper() == "Y")
                {
                    useCustomPasswordToProtectDocument = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                // The Aspose.Pdf license is set on every call from the path passed in, before any
                // PDF object is created.
                Aspose.Pdf.License license = new Aspose.Pdf.License();
                license.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                if (useCustomPasswordToProtectDocument)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    // currentTime holds the user password to apply, not a time.
                    currentTime = GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    currentTime = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }
                using (PdfFileSecurity security = new PdfFileSecurity())
                {
                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    security.BindPdf(tempSourceFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    // Encrypt PDF file with Password
                    security.EncryptFile(currentTime, "OWNER_PASSWORD_PLACEHOLDER", DocumentPrivilege.Print, KeySize.x256, Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    // Save writes the encrypted copy; the unencrypted source stays in place until
                    // the caller deletes it.
                    security.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToPdf error : " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToPdf");
            }
        }


        /// <summary>
        /// Loads the Word document, applies read-only protection with the custom database password
        /// or the local default, saves it to TargetFile and deletes TempdelFile. Aspose.Words
        /// chooses the save format from the TargetFile extension, which GetFilePathPath copies from
        /// FileName. Errors are logged and rethrown.
        /// </summary>
        internal void ProtectWordWithPassword(SendEmailSetting_DB objDB, string SourceFile, string TargetFile, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Aspose.Words.Document doc;
            var useCustomPasswordToProtectDocument = false;
            string password = "";
            string strUseCustomPasswordToProtectDocument = "";
            try
            {
                Logit.LogInformationMessage("Start : In ProtectWordWithPassword");
                strUseCustomPasswordToProtectDocument = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (strUseCustomPasswordToProtectDocument.ToUpper() == "YES" || strUseCustomPasswordToProtectDocument.ToUpper() == "Y")
                {
                    useCustomPasswordToProtectDocument = true;
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Logit.LogInformationMessage("Start : Setting Aspose License.");
                Aspose.Words.License license = new Aspose.Words.License();
                license.SetLicense(AsposeLicenseFilePath);
                Logit.LogInformationMessage("End : Setting Aspose License.");
                doc = new Aspose.Words.Document(SourceFile);
                Logit.LogInformationMessage("ProtectWordWithPassword: after Document");
                Logit.LogInformationMessage("Start : Assign Protection Properties");
                if (useCustomPasswordToProtectDocument)
                {
                    doc.Protect(Aspose.Words.ProtectionType.ReadOnly, GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, eventCode, transactionType, productCode));
                }
                else
                {
                    doc.Protect(Aspose.Words.ProtectionType.ReadOnly, password);
                }
                Logit.LogInformationMessage("End : Assign Protection Properties");
                Logit.LogInformationMessage("Protecting Started....");
                doc.Save(TargetFile);
                Logit.LogInformationMessage("Protecting Completed....");

                // TempdelFile is the same temp source that GetFilePathPath wrote, so it is removed
                // here once the protected copy has been saved.
                if (System.IO.File.Exists(TempdelFile))
                {
                    System.IO.File.Delete(TempdelFile);
                }
                Logit.LogInformationMessage("End : In ProtectWordWithPassword");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ProtectWordWithPassword error : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Calls the Fun_DocGen_GetCustomPasswordToProtectDocument database function with the
        /// entity and transaction keys and returns the first column of the first row. A null table
        /// or no rows give "", and a DBNull cell also becomes "" through Convert.ToString. Database
        /// errors are wrapped in a new Exception that keeps the original as InnerException.
        /// </summary>
        internal string GetCustomPasswordToProtectDocument(SendEmailSetting_DB objDB, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string eventCode = "", string transactionType = "", string productCode = "")
        {
            string password = string.Empty;
            DataTable dt = null;
            try
            {
                dt = objDB.GetFunctionDataFromDataBase("Fun_DocGen_GetCustomPasswordToProtectDocument", entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, eventCode, transactionType, productCode);

                if (dt != null && dt.Rows.Count > 0)
                {
                    password = Convert.ToString(dt.Rows[0][0]);
                }
                else
                {
                    password = "";
                }
                return password;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while Database.GetCustomPasswordToProtectDocument : Error - " + ex.Message, ex);
            }
        }


        /// <summary>
        /// Asks the database layer to update the email counter for the deal, alert and ENS id after
        /// a send failure. A null objDB and any exception are only logged, so a failed update never
        /// stops the caller.
        /// </summary>
        internal void UpdateCounterOnError(string EmailAlertName, string ENS_ID, SendEmailSetting_DB objDB, string Deal_NO)
        {
            try
            {
                if (objDB != null)
                {
                    objDB.UpdateEmailCounterOnError(Deal_NO, EmailAlertName, ENS_ID);
                }
                else
                {
                    Logit.LogErrorMessage("OnError error objDB is null");
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("UpdateCounterOnError : " + ex.ToString());
            }
        }

        /// <summary>
        /// Splits a comma-separated event list into a one-column Data_Value table, one row per
        /// piece, in order. Example: "EVT1,EVT2" gives two rows, while "A,,B" gives three with an
        /// empty middle row, since Split keeps empty entries and pieces are not trimmed. An empty
        /// string returns a table with no columns.
        /// </summary>
        DataTable FillAttachmentMappedEvent(string AttEmailEvent)
        {
            DataTable dtTemp = null;
            string[] arrAttEmailEvent;
            char[] splitChar;
            try
            {
                splitChar = new char[] { ',' };
                dtTemp = new DataTable("dtTemp");

                if (AttEmailEvent != "")
                {
                    dtTemp.Columns.Add("Data_Value", Type.GetType("System.String"));

                    arrAttEmailEvent = AttEmailEvent.Split(splitChar);
                    if (arrAttEmailEvent.Length > 0)
                    {
                        for (int i = 0; i < arrAttEmailEvent.Length; i++)
                        {
                            DataRow drEmailSetting = dtTemp.NewRow();
                            drEmailSetting["Data_Value"] = arrAttEmailEvent[i].ToString();
                            dtTemp.Rows.Add(drEmailSetting);
                        }
                    }
                }

                // AcceptChanges marks the new rows as Unchanged, so GetChanges on the table finds
                // nothing.
                dtTemp.AcceptChanges();


                return dtTemp;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("FillAttachmentMappedEvent : " + ex.ToString());
                return dtTemp;
            }
            finally
            {
                if (dtTemp != null)
                    dtTemp.Dispose();
                arrAttEmailEvent = null;
                splitChar = null;
            }
        }

        /// <summary>
        /// Writes FileArray into the temp folder under a name chosen by event and returns its path.
        /// Returns "" when the folder is missing, no name is found, or an error occurs. TRADE_DONE,
        /// VERIFY_TRADE and OPS_EXPORT, in any case, take the name from objDB.GetAttachmentFileName
        /// for the deal; other events reuse the name in AttachmentFileFullPath. The path is kept in
        /// the sFilePath field as well as returned.
        /// </summary>
        string GetAttachmentFilePath(byte[] FileArray, int Entity_ID, string _Deal_no, string FileName, string FileExtension, string EmailEvent, string AttachmentFileFullPath, string EventName, string template_id)
        {
            string fileName = "";
            try
            {
                // Unlike AddAttachmentTestingEmailID, DOCGEN_TEMP_PATH is read here for the given
                // Entity_ID.
                systemTempPAth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (systemTempPAth == "")
                {
                    systemTempPAth = Path.GetTempPath();
                    Logit.LogInformationMessage("ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }

                if (System.IO.Directory.Exists(systemTempPAth))
                {

                    if (EventName.ToUpper() == "TRADE_DONE" || EventName.ToUpper() == "VERIFY_TRADE" || EventName.ToUpper() == "OPS_EXPORT")
                    {
                        fileName = objDB.GetAttachmentFileName(_Deal_no);
                        Logit.LogDebugMessage("GetAttachmentFileName function return attachment file name as " + fileName);

                        if (fileName != "")
                        {
                            // Example: temp path D:\tmp, name Deal|A and extension pdf give
                            // D:\tmp\Deal_A.pdf, because every '|' in the whole path becomes '_'.
                            // FileExtension is joined after its own dot, so a leading dot in it
                            // would give two.
                            sFilePath = systemTempPAth + "\\" + fileName + "." + FileExtension;
                            sFilePath = sFilePath.Replace("|", "_");
                        }
                        else
                        {
                            Logit.LogInformationMessage("Temp file path for attachment is blank file can not be attached1 , " + sFilePath);
                            return "";
                        }
                    }
                    else
                    {
                        // GetFileNameWithoutExtension drops the folder and the extension, so
                        // D:\docs\Report.docx with FileExtension pdf gives Report.pdf in the temp
                        // folder.
                        fileName = Path.GetFileNameWithoutExtension(AttachmentFileFullPath);

                        if (fileName != "")
                        {
                            sFilePath = systemTempPAth + "\\" + fileName + "." + FileExtension;
                            sFilePath = sFilePath.Replace("|", "_");
                        }
                        else
                        {
                            Logit.LogInformationMessage("Temp file path for attachment is blank file can not be attached2 , " + sFilePath);
                            return "";
                        }
                    }
                }
                else
                {
                    Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "";
                }

                // Create truncates an existing file, so a shorter payload written over an older,
                // longer file with the same name keeps none of the old bytes.
                using (Stream fileStream = System.IO.File.Create(sFilePath))
                {
                    fileStream.Write(FileArray, 0, FileArray.Length);
                }
                // The existence check returns "" instead of a path if the file is not present
                // after the write.
                if (System.IO.File.Exists(sFilePath))
                {
                    return sFilePath;
                }
                return "";
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFilePath : " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Converts an MSG or EML message into an encrypted PDF. The message is loaded from
        /// fileBytes, saved as MHTML in memory, loaded by Aspose.Words, saved as PDF, then
        /// encrypted with the same AES-256 settings as ApplyPasswordToPdf. The ref destination is
        /// rewritten to a .PDF name, so GetFilePathPath returns the PDF path. Both temp files are
        /// deleted on success, and errors are logged and rethrown.
        /// </summary>
        internal void ApplyPasswordToMSG(SendEmailSetting_DB objDB, string tempSourceFile, ref string tempDestinationFile,
        int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Logit.LogInformationMessage("START ApplyPasswordToMSG");
            string currentTime;
            var useCustomPasswordToProtectDocument = false;
            string password = "";
            string strUseCustomPasswordToProtectDocument = "";
            try
            {
                // The extension test uses the destination name. Both paths are upper-cased, and
                // every .EML or .MSG in them becomes .PDF; for example, C:\T\Mail_1.msg becomes
                // C:\T\MAIL_1.PDF. Other extensions leave both paths unchanged.
                switch (Path.GetExtension(tempDestinationFile).ToUpper().Trim())
                {
                    case ".EML":
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".EML", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".EML", ".PDF");
                        break;
                    case ".MSG":
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".MSG", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".MSG", ".PDF");
                        break;
                }
                strUseCustomPasswordToProtectDocument = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (strUseCustomPasswordToProtectDocument.ToUpper() == "YES" || strUseCustomPasswordToProtectDocument.ToUpper() == "Y")
                {
                    useCustomPasswordToProtectDocument = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                Aspose.Email.License license = new Aspose.Email.License();
                license.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                if (useCustomPasswordToProtectDocument)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    currentTime = GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    currentTime = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }

                // The message is read from the original bytes rather than from a file on disk, so
                // the renamed source path need not exist yet.
                Aspose.Email.MailMessage msg = Aspose.Email.MailMessage.Load(new MemoryStream(fileBytes));
                MemoryStream Omemory = new MemoryStream();
                msg.Save(Omemory, Aspose.Email.SaveOptions.DefaultMhtml);
                Aspose.Words.License OLicenseWord = new Aspose.Words.License();
                OLicenseWord.SetLicense(AsposeLicenseFilePath);
                // Conversion and encryption happen only when the Words license reports IsLicensed.
                // Otherwise no PDF is written, and the method still deletes the temp files and
                // returns normally.
                if (OLicenseWord.IsLicensed)
                {
                    Logit.LogInformationMessage("Inside OLicenseWord.IsLicensed");
                    Aspose.Words.LoadOptions OLoadOptions = new Aspose.Words.LoadOptions();
                    OLoadOptions.LoadFormat = Aspose.Words.LoadFormat.Mhtml;
                    Aspose.Words.Document OWord = new Aspose.Words.Document(Omemory, OLoadOptions);
                    Logit.LogInformationMessage("Inside OLicenseWord after document");
                    OWord.Save(tempDestinationFile, Aspose.Words.SaveFormat.Pdf);
                    Logit.LogInformationMessage("Inside OLicenseWord after Save");
                    // The unencrypted PDF is copied to the .PDF source path so PdfFileSecurity can
                    // read from it and save the encrypted result over tempDestinationFile.
                    File.Copy(tempDestinationFile, tempSourceFile, true);
                    Logit.LogInformationMessage("Inside OLicenseWord after Copy");
                    using (PdfFileSecurity security = new PdfFileSecurity())
                    {
                        Logit.LogInformationMessage("ApplyPasswordToPdf3");
                        security.BindPdf(tempSourceFile);
                        Logit.LogInformationMessage("ApplyPasswordToPdf31");
                        // Encrypt PDF file with Password
                        security.EncryptFile(currentTime, "OWNER_PASSWORD_PLACEHOLDER", DocumentPrivilege.Print, KeySize.x256, Algorithm.AES);
                        Logit.LogInformationMessage("ApplyPasswordToPdf32");
                        security.Save(tempDestinationFile);
                        Logit.LogInformationMessage("ApplyPasswordToPdf33");
                        Logit.LogInformationMessage("ApplyPasswordToPdf4");
                    }
                }
                // TempdelFile is the original .MSG or .EML temp file written by GetFilePathPath,
                // and tempSourceFile is the intermediate PDF copy, so both are removed.
                if (System.IO.File.Exists(TempdelFile))
                {
                    System.IO.File.Delete(TempdelFile);
                }
                if (System.IO.File.Exists(tempSourceFile))
                {
                    System.IO.File.Delete(tempSourceFile);
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToMSG: " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToMSG");
            }

        }
        #endregion
    }
}
