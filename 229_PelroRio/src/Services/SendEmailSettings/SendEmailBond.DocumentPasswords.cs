/*
 * Writes an email attachment's bytes to a temp folder and, when entity config asks for it,
 * password-protects the file with Aspose before returning its path. GetFilePathPath saves the
 * bytes to a uniquely named temp source file and dispatches by extension. PDF is encrypted
 * directly and Word files get read-only protection. PNG, JPG/JPEG, XPS and MSG/EML are first
 * converted to PDF (MSG/EML only when Aspose.Words reports a license) and then encrypted with
 * AES-256 and print-only rights. Each protect method reads
 * DocGen_UseCustomPasswordToProtectDocument and, when it is set, fetches the user password through
 * GetCustomPasswordToProtectDocument; otherwise the user password is empty. Three helpers update
 * an error counter, split a comma list into a table and write a monitor row, logging their
 * exceptions instead of throwing.
 */
namespace PelroRio.Services.SendEmailSettings
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using PelroRio.NDLib.Core.Com;


    /// <summary>
    /// Send Email handling for Bond Specific
    /// </summary>
    public partial class SendEmailBond
    {
        /// <summary>
        /// Returns the path of the file to attach, built under the DOCGEN_TEMP_PATH_Attachment
        /// folder. FileName only shapes that path: the content always comes from fileBytes, which
        /// is first written to a temp source file. That file is then either copied as is or handed
        /// to one of the protect methods, and the finally block removes it. ENS_ID,
        /// secondaryTransNo and tertiaryTransNo are not used here; they are only passed on to the
        /// protect methods.
        /// </summary>
        private string GetFilePathPath(string ENS_ID, string FileName, byte[] fileBytes, string fileExtension, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // The config read below replaces this starting value, so the folder always comes from
            // config once that read succeeds.
            string tempPath = "C:\\temp";

            bool isPasswordEncryptedEmail = false;
            string tempSourceFile = "";
            string tempDestinationFile = "";
            string isPasswordEncryptEmail = "";
            string AsposeLicenseFilePath1 = "";
            string tempdelFile = "";

            try
            {

                Logit.LogInformationMessage("START GetFilePathPath");
                // This flag decides whether any protection runs at all. The separate
                // DocGen_UseCustomPasswordToProtectDocument flag, read inside each protect method,
                // only picks which user password is used.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Email_EnablePasswordProtectedAttachment", 0);
                tempPath = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH_Attachment", 0);

                // The match ignores case, so "yes", "Y" and "Yes" all turn protection on. Any
                // other value, including an empty string, leads to the plain copy branch.
                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=Y");
                }

                // Removes every dot, so ".pdf" becomes "pdf". The path pieces below add their own
                // dot, and the switch compares against bare names such as "PDF".
                fileExtension = fileExtension.Replace(".", "");
                // Each call gets a distinct file name because a new GUID is added with its hyphens
                // removed, followed by a timestamp and the cleaned extension, all after the "PN"
                // prefix.
                tempSourceFile = tempPath + "\\PN" + Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("ddmmyyyHHmmssfff") + "." + fileExtension;

                // An existing file on disk lends its base name and its own extension to the
                // destination. Otherwise the name is built from the event code and the primary
                // transaction number.
                if (File.Exists(FileName))
                {
                    // Example: FileName "D:\in\Quote.pdf" gives "<tempPath>\Quote_<time>.pdf". The
                    // extension here comes from FileName, not from fileExtension.
                    tempDestinationFile = tempPath + "\\" + Path.GetFileNameWithoutExtension(FileName) + "_" + DateTime.Now.ToString("HHmmssfffyyyyddMM") + Path.GetExtension(FileName);
                    Logit.LogDebugMessage("tempDestinationFile1");
                }
                else
                {
                    // Example: eventCode "EV1", primaryTransNo "T9" and extension "pdf" give
                    // "<tempPath>\EV1_T9_<time>_<guid>.pdf". An empty eventCode leaves the name
                    // starting with an underscore.
                    tempDestinationFile = tempPath + "\\" + eventCode + "_" + primaryTransNo + "_" + DateTime.Now.ToString("HHmmssfffyyyyddMM") + "_" + Guid.NewGuid().ToString().Replace("-", "") + "." + fileExtension;
                    Logit.LogDebugMessage("tempDestinationFile2");
                }


                Logit.LogInformationMessage("tempDestinationFile: " + tempDestinationFile);
                Logit.LogInformationMessage("tempSourceFile: " + tempSourceFile);

                // Create a stream for the file
                using (Stream dest = File.OpenWrite(tempSourceFile))
                {
                    // Write the Bytes of the file to the stream
                    dest.Write(fileBytes, 0, fileBytes.Length);
                    // Keeps the original temp source path. The PNG, JPG and MSG converters rename
                    // their local copy of the source path to .PDF, so they use this value to
                    // delete the file written here.
                    tempdelFile = tempSourceFile;
                }

                // Blocks the thread for one second after the temp file is closed, so each call
                // that gets this far takes at least that long.
                System.Threading.Thread.Sleep(1000);
                // The same license file path is used for Aspose.Pdf, Aspose.Words and Aspose.Email
                // in the protect methods. An empty default means a missing INI entry fails the
                // File.Exists check below.
                AsposeLicenseFilePath1 = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance()
                    .Read("DocGen", "AsposeLicenseFilePath", "");

                if (isPasswordEncryptedEmail == true)
                {
                    // When the license file is missing, the error is only logged. No protect
                    // method runs, nothing is written to tempDestinationFile, and the path is
                    // still returned.
                    if (File.Exists(AsposeLicenseFilePath1) == true)
                    {
                        // The comparison uses the dot-free, trimmed, upper-cased extension, so
                        // "Pdf " matches "PDF".
                        switch (fileExtension.ToUpper().Trim())
                        {
                            case ("PDF"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, PDF Password Protected Issue
                                ApplyPasswordToPdf(tempSourceFile, tempDestinationFile, entityId, primaryTransNo,
                                    secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, eventCode, transactionType, productCode);
                                break;
                            // Both Word extensions get read-only editing protection and stay Word
                            // files, so the returned path keeps its extension.
                            case ("DOCX"):
                            case ("DOC"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, DOC Password Protected Issue
                                ProtectWordWithPassword(tempSourceFile, tempDestinationFile, entityId, primaryTransNo,
                                    secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, eventCode, transactionType, productCode);
                                break;
                            // tempDestinationFile is passed by value here, so the method's switch
                            // to a .PDF name stays local and the caller's path keeps its original
                            // extension.
                            case ("PNG"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, PNG Password Protected Issue
                                ApplyPasswordToPNG(tempSourceFile, tempDestinationFile, entityId, primaryTransNo,
                                   secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, fileBytes, tempdelFile, eventCode, transactionType, productCode);
                                break;
                            // Passed by ref: the converter renames tempDestinationFile to an
                            // upper-cased .PDF path, and that is the path this method returns.
                            case ("MSG"):
                            case ("EML"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, MSG Password Protected Issue
                                ApplyPasswordToMSG(tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo,
                                 secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, fileBytes, tempdelFile, eventCode, transactionType, productCode);
                                break;
                            // Passed by ref, but the XPS converter never reassigns the path. The
                            // returned file keeps its .xps name while holding PDF content.
                            case ("XPS"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, XPS Password Protected Issue
                                ApplyPasswordToXPS(tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo,
                                  secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, fileBytes, tempdelFile, eventCode, transactionType, productCode);
                                break;
                            // Passed by ref, so the returned path becomes the upper-cased .PDF
                            // name set inside the converter.
                            case ("JPEG"):
                            case ("JPG"):
                                // *** 04-April-2018, ERM_IntegrationBug_fixes, JPEG Password Protected Issue
                                ApplyPasswordToJPG(tempSourceFile, ref tempDestinationFile, entityId, primaryTransNo,
                                     secondaryTransNo, tertiaryTransNo, Logit, AsposeLicenseFilePath1, fileBytes, tempdelFile, eventCode, transactionType, productCode);
                                break;
                            // Any other extension runs no branch, so with protection on nothing is
                            // written to tempDestinationFile.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        Logit.LogErrorMessage("bond lic file not found " + AsposeLicenseFilePath1);
                    }
                }
                else
                {
                    Logit.LogInformationMessage("Email_EnablePasswordProtectedAttachment=N");
                    // With protection off, the content is copied unchanged. The overwrite flag
                    // replaces any file already at the destination name.
                    File.Copy(tempSourceFile, tempDestinationFile, true);
                }

                // When protection ran for MSG/EML or JPG/JPEG, this value was updated through the
                // ref argument to the converted PDF path.
                return tempDestinationFile;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs on success and on exception. The Exists guard matters because the PNG,
                // JPG and MSG converters may already have deleted this file through TempdelFile.
                if (File.Exists(tempSourceFile))
                {
                    File.Delete(tempSourceFile);
                }
            }
        }

        // *** 04-April-2018, ERM_IntegrationBug_fixes, PDF Password Protected Issue
        internal void ApplyPasswordToPdf(string tempSourceFile, string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Encrypts an existing PDF from tempSourceFile into tempDestinationFile. The source is
            // left in place for the caller's cleanup.
            try
            {
                string isPasswordEncryptEmail = "";
                string CustomPasswordToProtectDocument;
                bool isPasswordEncryptedEmail = false;
                string password = "";
                // When this flag reads Y or YES (any case), the user password comes from the
                // database; otherwise it stays the empty string below.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);

                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }


                Logit.LogInformationMessage("Start : In ApplyPasswordToPdf");
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                //+| Merge Related for Third Party |+
                Logit.LogInformationMessage("Start : Setting Aspose License1.");
                // The license must be applied before PdfFileSecurity is used, so this comes first.
                Aspose.Pdf.License pdfLicense = new Aspose.Pdf.License();
                pdfLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogInformationMessage("End : Setting Aspose License1.");
                //------------------- Custom password code start -------------------
                if (isPasswordEncryptedEmail == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    // The entity and transaction keys select the password row; an empty result
                    // still leads to encryption, with an empty user password.
                    CustomPasswordToProtectDocument = GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                }
                else
                {
                    // An empty user password still encrypts the file and applies the owner
                    // password and print-only rights.
                    CustomPasswordToProtectDocument = password;
                    Logit.LogInformationMessage("else GetCustomPasswordToProtectDocument");
                }


                //------------------- Custom password code end   -------------------
                using (Aspose.Pdf.Facades.PdfFileSecurity objSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
                {

                    Logit.LogInformationMessage("ApplyPasswordToPdf_bond31");
                    // Binds the source and later saves to a different destination, so the file
                    // being read is never the file being written.
                    objSecurity.BindPdf(tempSourceFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf_bond32");
                    // The arguments are the user password, the owner password, Print as the only
                    // granted privilege, a 256-bit key and AES.
                    objSecurity.EncryptFile(CustomPasswordToProtectDocument, "<PDF_OWNER_PASSWORD>", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf_bond33");
                    objSecurity.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf_bond34");
                }


            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToPdf: " + ex.ToString());
                // The full exception text is logged before it is passed back to GetFilePathPath,
                // whose finally still deletes the temp source.
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToPdf");
            }
        }


        // *** 04-April-2018, ERM_IntegrationBug_fixes, DOC Password Protected Issue
        internal void ProtectWordWithPassword(string SourceFile, string TargetFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Loads a Word document from SourceFile, applies read-only protection and saves it to
            // TargetFile. Unlike the other branches, no PDF conversion happens.
            Aspose.Words.Document doc;
            bool isPasswordEncryptedEmail = false;
            string password = "";
            string isPasswordEncryptEmail = "";
            try
            {
                Logit.LogInformationMessage("Start : In ProtectWordWithPassword");
                // *** 20-April-2018, ERM_IntegrationBug_fixes, Error in DOC Password Protected Code 

                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);


                // Same Y/YES test as the PDF path: a match means the protection password comes
                // from the database, otherwise the empty password is used.
                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Logit.LogInformationMessage("Start : Setting Aspose License.");
                Aspose.Words.License objAsposeLicense = new Aspose.Words.License();

                // The Aspose.Words license is set from the same file the PDF methods use, before
                // the document is opened.
                objAsposeLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogInformationMessage("End : Setting Aspose License.");
                doc = new Aspose.Words.Document(SourceFile);
                Logit.LogInformationMessage("ProtectWordWithPassword: after Document");

                Logit.LogInformationMessage("Start : Assign Protection Properties");

                if (isPasswordEncryptedEmail == true)
                {
                    // ReadOnly protection restricts editing rather than opening the file; the
                    // password is what unlocks editing.
                    doc.Protect(Aspose.Words.ProtectionType.ReadOnly, GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode));
                }
                else
                {
                    doc.Protect(Aspose.Words.ProtectionType.ReadOnly, password);
                }
                Logit.LogInformationMessage("End : Assign Protection Properties");
                Logit.LogInformationMessage("Protecting Started....");
                // Writes to TargetFile, whose extension was set in GetFilePathPath, so the output
                // keeps its Word name.
                doc.Save(TargetFile);
                Logit.LogInformationMessage("Protecting Completed....");
                Logit.LogInformationMessage("End : In ProtectWordWithPassword");
            }
            catch (Exception)
            {
                // A bare throw passes the exception to the caller unchanged and without logging;
                // GetFilePathPath's finally still removes the temp source.
                throw;
            }
        }

        /// <summary>
        /// Looks up the user password for the given entity and transaction keys by calling the
        /// database function Fun_DocGen_GetCustomPasswordToProtectDocument. It returns the first
        /// column of the first row, or an empty string when there is no result.
        /// </summary>
        internal String GetCustomPasswordToProtectDocument(int entityId,
         string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string eventCode = "", string transactionType = "", string productCode = "")
        {
            string Password = string.Empty;

            DataTable dtSearchResult = null;
            try
            {
                // A new database helper is built for each call, using this object's LoginId.
                SendEmailSettingBond_DB objSendEmailSettingBond_DB = new SendEmailSettingBond_DB(Logit, this.LoginId);
                dtSearchResult = objSendEmailSettingBond_DB.GetFunctionDataFromDataBase("Fun_DocGen_GetCustomPasswordToProtectDocument", entityId, primaryTransNo,
                secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);

                // A null table skips both assignments, so Password keeps its empty starting value.
                if (dtSearchResult != null)
                {
                    if (dtSearchResult.Rows.Count > 0)
                    {
                        // Only row 0, column 0 is read; further rows or columns are ignored.
                        // Convert.ToString turns a DBNull cell into an empty string.
                        Password = Convert.ToString(dtSearchResult.Rows[0][0]);
                    }
                    else
                    {
                        Password = "";
                    }
                }

                return Password;
            }
            catch (Exception ex)
            {
                // Wraps any failure with a fixed message prefix and keeps the original as the
                // inner exception. Callers therefore see one exception type from this lookup.
                throw new Exception("Error occured while Database.GetCustomPasswordToProtectDocument : Error - " + ex.Message, ex);
            }
        }


        /// <summary>
        /// Asks the database helper to record an email error for the deal, alert name and ENS_ID.
        /// Any failure is logged and swallowed, so calling this from an error path never raises a
        /// second exception.
        /// </summary>
        internal void UpdateCounterOnErrorBond(string EmailAlertName, string ENS_ID, SendEmailSettingBond_DB objDB, string Deal_NO, Logger Logit)
        {
            try
            {
                // A null helper is only logged, because there is nothing to call.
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
                // Exceptions stop here; the caller carries on as if the update had run.
                Logit.LogErrorMessage("UpdateCounterOnError : " + ex.ToString());
            }
        }


        /// <summary>
        /// Splits a comma-separated event list into a one-column table named dtTemp, with one
        /// Data_Value row per item.
        /// </summary>
        private DataTable FillAttachmentMappedEvent(string AttEmailEvent, Logger Logit)
        {
            DataTable dtAttachment_Event = null;
            string[] aryAttachment;
            char[] chrAttachment;
            try
            {
                chrAttachment = new char[] { ',' };
                dtAttachment_Event = new DataTable("dtTemp");
                // An empty input returns a table with no columns and no rows.
                if (AttEmailEvent != "")
                {
                    dtAttachment_Event.Columns.Add("Data_Value", System.Type.GetType("System.String"));
                    // Splitting keeps empty and untrimmed items: "A, B,,C" gives four rows: "A", "
                    // B", "" and "C".
                    aryAttachment = AttEmailEvent.Split(chrAttachment);
                    if (aryAttachment.Length > 0)
                    {
                        for (int a = 0; a < aryAttachment.Length; a++)
                        {
                            DataRow dr = dtAttachment_Event.NewRow();
                            dr["Data_Value"] = aryAttachment[a].ToString();
                            dtAttachment_Event.Rows.Add(dr);
                        }
                    }
                }
                // Marks all added rows as Unchanged, so the table holds no pending row changes.
                dtAttachment_Event.AcceptChanges();
                return dtAttachment_Event;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("FillAttachmentMappedEvent : " + ex.ToString());
                // On exception the partly filled table is returned, not null. For example, a null
                // input gets past the empty-string test, fails at Split, and returns the column
                // with no rows.
                return dtAttachment_Event;
            }
            finally
            {
                // This runs after the return value has been chosen, in both the success and the
                // exception case.
                if (dtAttachment_Event != null)
                {
                    dtAttachment_Event.Dispose();
                }

                aryAttachment = null;
                chrAttachment = null;
            }
        }

        /// <summary>
        /// Returns an empty string for any input; neither FuncName nor values is read.
        /// </summary>
        private string GetFunctionValues(string FuncName, string values)
        {
            try
            {
                return "";
            }
            catch (Exception)
            {
                return "";

            }
        }





        // *** 04-April-2018, ERM_IntegrationBug_fixes, PNG Password Protected Issue
        // *** The steps to implement is as follows
        // ***      1. First convert .png to .pdf
        // ***      2. Apply password to .pdf
        internal void ApplyPasswordToPNG(string tempSourceFile, string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Wraps PNG bytes in a one-page PDF sized to the image, saves it to the destination,
            // copies it over the source path, then encrypts from that copy back to the
            // destination. Both temp files are deleted at the end.
            Logit.LogInformationMessage("START ApplyPasswordToPNG");
            try
            {
                //tempSourceFile, tempDestinationFile have extention of png, need to change to pdf to process
                tempSourceFile = tempSourceFile.ToUpper().Replace(".PNG", ".PDF");
                // The whole path is upper-cased before the replace, so the match does not depend
                // on the extension's case. For example, "C:\temp\PNab12.png" becomes
                // "C:\TEMP\PNAB12.PDF".
                tempDestinationFile = tempDestinationFile.ToUpper().Replace(".PNG", ".PDF");


                string isPasswordEncryptEmail = "";
                string CustomPasswordToProtectDocument;
                bool isPasswordEncryptedEmail = false;
                string password = "";
                // Same Y/YES test as the other protect methods: a match takes the password from
                // the database, otherwise it is empty.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);

                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }


                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                //+| Merge Related for Third Party |+
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                Aspose.Pdf.License pdfLicense = new Aspose.Pdf.License();
                // The Aspose.Pdf license is applied before any PDF document is created.
                pdfLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                //------------------- Custom password code start -------------------
                if (isPasswordEncryptedEmail == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    // The lookup uses the same keys as every other protect method, so each format
                    // gets the same password for a transaction.
                    CustomPasswordToProtectDocument = GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    CustomPasswordToProtectDocument = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }


                //------------------- Custom password code end   -------------------

                string strBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                // The stream wraps the original bytes rather than the temp file, so the image is
                // read straight from memory.
                Stream oStream = new MemoryStream(fileBytes);
                // The image is decoded only to read its pixel size. The same stream is then rewound
                // and handed to the PDF image.
                System.Drawing.Image img = System.Drawing.Image.FromStream(oStream);
                var base64 = "data:image/png;base64," + strBase64;
                Logit.LogInformationMessage("FS Try 6");
                // Width and height are the image's size in pixels.
                int i_height = Convert.ToInt32(img.Height);
                int i_width = Convert.ToInt32(img.Width);

                Aspose.Pdf.Document doc = new Aspose.Pdf.Document();
                Aspose.Pdf.Page page = doc.Pages.Add();
                Aspose.Pdf.Image image = new Aspose.Pdf.Image();
                // FromStream has already read the stream, so it is rewound to the start before the
                // PDF image reads it.
                oStream.Position = 0;
                image.ImageStream = oStream;

                //Set pdf page height and width
                page.PageInfo.Height = i_height;
                // Page size is set straight from the pixel counts, so an 800×600 image gives an
                // 800×600 page in PDF units.
                page.PageInfo.Width = i_width;

                //Set pdf page margin
                page.PageInfo.Margin.Bottom = 1;
                // Margins of 1 on every side keep the image close to the page edge; the JPG path
                // uses 10.
                page.PageInfo.Margin.Top = 1;
                page.PageInfo.Margin.Right = 1;
                page.PageInfo.Margin.Left = 1;

                //Addimage to pdf page paragraphs
                page.Paragraphs.Add(image);

                //Save pdf in given path
                doc.Save(tempDestinationFile);


                // *** 04-April-2018, ERM_IntegrationBug_fixes, PNG Password Protected Issue
                File.Copy(tempDestinationFile, tempSourceFile, true);

                // By now the unencrypted PDF was saved to the destination and copied over the .PDF
                // source path. Encrypting from that copy means the destination can be overwritten
                // with the protected result.
                using (Aspose.Pdf.Facades.PdfFileSecurity objSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
                {

                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    objSecurity.BindPdf(tempSourceFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    // Same settings as ApplyPasswordToPdf: the user password, the fixed owner
                    // password, print-only rights and AES-256.
                    objSecurity.EncryptFile(CustomPasswordToProtectDocument, "<PDF_OWNER_PASSWORD>", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    // Overwrites the unencrypted PDF saved earlier at the same destination path.
                    objSecurity.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
                //Delete the temp file

                if (File.Exists(tempSourceFile))
                {
                    // Removes the intermediate .PDF copy that was used as the encryption input.
                    File.Delete(tempSourceFile);
                }
                if (File.Exists(TempdelFile))
                {
                    // Removes the original .png temp file written by GetFilePathPath. After this,
                    // that method's own finally check finds nothing left to delete.
                    File.Delete(TempdelFile);
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToPdf: " + ex.ToString());
                throw ex;
            }
            finally
            {

                Logit.LogInformationMessage("END ApplyPasswordToPdf");
            }
        }



        // *** 04-April-2018, ERM_IntegrationBug_fixes, JPG/JPEG Password Protected Issue
        internal void ApplyPasswordToJPG(string tempSourceFile, ref string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Does the same PNG-style wrapping for JPG/JPEG bytes. Because tempDestinationFile is
            // a ref, the caller receives the renamed .PDF path.
            Logit.LogInformationMessage("START ApplyPasswordToJPG");
            try
            {
                //tempSourceFile, tempDestinationFile have extention of .jpg/.jpeg, need to change to pdf to process
                switch (Path.GetExtension(tempDestinationFile).ToUpper().Trim())
                {
                    // The case is chosen from the destination's extension. Any other extension
                    // leaves both paths unchanged, so the PDF is then written under the image
                    // name.
                    case (".JPEG"):
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".JPEG", ".PDF");
                        // Example: "C:\temp\EV1_T9_x.jpeg" becomes "C:\TEMP\EV1_T9_X.PDF". The
                        // same replace on the source path only changes it if it also ends in
                        // .JPEG.
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".JPEG", ".PDF");
                        break;

                    case (".JPG"):
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".JPG", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".JPG", ".PDF");
                        break;

                }
                string isPasswordEncryptEmail = "";
                string CustomPasswordToProtectDocument;
                bool isPasswordEncryptedEmail = false;
                string password = "";
                // Same Y/YES test: a match takes the password from the database, otherwise the
                // user password is empty.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);

                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }


                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                //+| Merge Related for Third Party |+
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                Aspose.Pdf.License pdfLicense = new Aspose.Pdf.License();
                // The PDF license is set before the Aspose.Pdf document is built.
                pdfLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                //------------------- Custom password code start -------------------
                if (isPasswordEncryptedEmail == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    CustomPasswordToProtectDocument = GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    CustomPasswordToProtectDocument = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }


                string strBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                // Decoding the image only supplies its pixel size for the page; the same stream
                // then feeds the PDF image.
                Stream oStream = new MemoryStream(fileBytes);
                System.Drawing.Image img = System.Drawing.Image.FromStream(oStream);
                var base64 = "data:image/png;base64," + strBase64;
                Logit.LogInformationMessage("FS Try 6");
                // The height and width become the page's height and width below.
                int i_height = Convert.ToInt32(img.Height);
                int i_width = Convert.ToInt32(img.Width);

                Aspose.Pdf.Document doc = new Aspose.Pdf.Document();
                Aspose.Pdf.Page page = doc.Pages.Add();
                Aspose.Pdf.Image image = new Aspose.Pdf.Image();
                // FromStream has already read the stream, so it is rewound before the PDF image
                // uses it.
                oStream.Position = 0;
                image.ImageStream = oStream;

                //Set pdf page height and width
                page.PageInfo.Height = i_height;
                page.PageInfo.Width = i_width;

                //Set pdf page margin
                page.PageInfo.Margin.Bottom = 10;
                // JPG pages use a margin of 10 on every side; the PNG path uses 1.
                page.PageInfo.Margin.Top = 10;
                page.PageInfo.Margin.Right = 10;
                page.PageInfo.Margin.Left = 10;

                //Addimage to pdf page paragraphs
                page.Paragraphs.Add(image);

                //Save pdf in given path
                doc.Save(tempDestinationFile);
                // At this point the destination holds the unencrypted PDF.
                Logit.LogInformationMessage("ApplyPasswordToJPG:after save");


                // *** 04-April-2018, ERM_IntegrationBug_fixes, JPG/JPEG Password Protected Issue
                File.Copy(tempDestinationFile, tempSourceFile, true);
                // The source path now holds a copy of that PDF and serves as the encryption input,
                // so the destination can be overwritten.
                Logit.LogInformationMessage("ApplyPasswordToJPG:after copy");


                // Encrypts with the user password, the owner password, print-only rights and
                // AES-256, then saves over the destination.
                using (Aspose.Pdf.Facades.PdfFileSecurity objSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
                {

                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    objSecurity.BindPdf(tempSourceFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    objSecurity.EncryptFile(CustomPasswordToProtectDocument, "<PDF_OWNER_PASSWORD>", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    objSecurity.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
                //Delete the temp file

                if (File.Exists(tempSourceFile))
                {
                    // Deletes the .PDF copy used as encryption input.
                    File.Delete(tempSourceFile);
                }
                if (File.Exists(TempdelFile))
                {
                    // Deletes the original image temp file written by GetFilePathPath.
                    File.Delete(TempdelFile);
                }


            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToJPG: " + ex.ToString());
                // The error is logged under this method's name and then passed up to
                // GetFilePathPath.
                throw ex;
            }
            finally
            {

                Logit.LogInformationMessage("END ApplyPasswordToJPG");
            }
        }



        // *** 04-April-2018, ERM_IntegrationBug_fixes, XPS Password Protected Issue
        internal void ApplyPasswordToXPS(string tempSourceFile, ref string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Loads XPS bytes as a PDF document, saves it to the destination, copies it over the
            // source path and encrypts from there. Neither path is renamed, so the returned file
            // keeps its .xps name with PDF content.
            Logit.LogInformationMessage("START ApplyPasswordToXPS");
            try
            {

                string isPasswordEncryptEmail = "";
                string CustomPasswordToProtectDocument;
                bool isPasswordEncryptedEmail = false;
                string password = "";
                // Same Y/YES test: a match takes the password from the database, otherwise it is
                // empty.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);

                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }


                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                //+| Merge Related for Third Party |+
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                Aspose.Pdf.License pdfLicense = new Aspose.Pdf.License();
                // Aspose.Pdf is licensed before it loads the XPS content.
                pdfLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                //------------------- Custom password code start -------------------
                if (isPasswordEncryptedEmail == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    CustomPasswordToProtectDocument = GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    CustomPasswordToProtectDocument = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }

                // These load options make Aspose.Pdf read the stream as XPS rather than as PDF.
                Aspose.Pdf.XpsLoadOptions options = new Aspose.Pdf.XpsLoadOptions();
                // Load the source XPS document from its bytes
                string strBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                // Reads from the in-memory bytes, not from the temp source file.
                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(new MemoryStream(fileBytes), options);

                Logit.LogInformationMessage("ApplyPasswordToXPS: after document");

                MemoryStream dstStream = new MemoryStream();
                // The save format is given explicitly, so PDF is written even though the path ends
                // in .xps.
                pdfDocument.Save(tempDestinationFile, Aspose.Pdf.SaveFormat.Pdf);
                Logit.LogInformationMessage("ApplyPasswordToXPS: after save");

                // *** 04-April-2018, ERM_IntegrationBug_fixes, XPS Password Protected Issue
                File.Copy(tempDestinationFile, tempSourceFile, true);
                // The original XPS temp source is overwritten with the PDF. This is the file the
                // caller's finally deletes later.
                Logit.LogInformationMessage("ApplyPasswordToXPS: after copy");




                // Encrypts from the copied source into the destination with the same settings as
                // the other PDF paths.
                using (Aspose.Pdf.Facades.PdfFileSecurity objSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
                {

                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    objSecurity.BindPdf(tempSourceFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    objSecurity.EncryptFile(CustomPasswordToProtectDocument, "<PDF_OWNER_PASSWORD>", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    objSecurity.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToXPS: " + ex.ToString());
                // This method deletes no temp files itself; GetFilePathPath's finally removes the
                // source.
                throw ex;
            }
            finally
            {

                Logit.LogInformationMessage("END ApplyPasswordToXPS");
            }
        }



        // *** 04-April-2018, ERM_IntegrationBug_fixes, MSG Password Protected Issue
        internal void ApplyPasswordToMSG(string tempSourceFile, ref string tempDestinationFile,
            int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            // Converts an email message to PDF in two steps: Aspose.Email writes it out as MHTML,
            // and Aspose.Words renders that as PDF. The result is then encrypted like the other
            // PDF paths, and the .PDF destination is returned through ref.
            Logit.LogInformationMessage("START ApplyPasswordToMSG");

            try
            {
                //tempSourceFile, tempDestinationFile have extention of .EML/.MSG, need to change to pdf to process
            
                switch (Path.GetExtension(tempDestinationFile).ToUpper().Trim())
                {
                    // As in the JPG method, the destination's extension picks the case. For
                    // example, "C:\temp\EV1_T9_x.eml" becomes "C:\TEMP\EV1_T9_X.PDF".
                    case (".EML"):
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".EML", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".EML", ".PDF");
                        break;

                    case (".MSG"):
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".MSG", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".MSG", ".PDF");
                        break;

                }


                string isPasswordEncryptEmail = "";
                string CustomPasswordToProtectDocument;
                bool isPasswordEncryptedEmail = false;
                string password = "";
                // Same Y/YES test: a match takes the password from the database, otherwise it is
                // empty.
                isPasswordEncryptEmail = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0);

                if (isPasswordEncryptEmail.ToUpper() == "YES" || isPasswordEncryptEmail.ToUpper() == "Y")
                {
                    isPasswordEncryptedEmail = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }


                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                //+| Merge Related for Third Party |+
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                Aspose.Email.License pdfLicense = new Aspose.Email.License();
                // Aspose.Email is licensed from the same file before the message is loaded.
                pdfLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                //------------------- Custom password code start -------------------
                if (isPasswordEncryptedEmail == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    CustomPasswordToProtectDocument = GetCustomPasswordToProtectDocument(entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    CustomPasswordToProtectDocument = password;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }

                //[Convert Source Document MSG to Universe PDF 2018-04-04]

                // Load an EML file into a MailMessage object
                Aspose.Email.MailMessage eml = Aspose.Email.MailMessage.Load(new MemoryStream(fileBytes));

                // Save the email message as a MHT file
                MemoryStream mhtStream = new MemoryStream(); ;
                // Writes the message into memory as MHTML, so Aspose.Words can read it in the next
                // step.
                eml.Save(mhtStream, Aspose.Email.SaveOptions.DefaultMhtml);

                Aspose.Words.License asposeWordLicense = new Aspose.Words.License();
                // A second license, for Aspose.Words, is set from the same file. It is needed
                // because Aspose.Words does the PDF rendering.
                asposeWordLicense.SetLicense(AsposeLicenseFilePath);


                // Conversion and encryption run only when Aspose.Words reports a license.
                // Otherwise this block is skipped and only the cleanup below runs.
                if (asposeWordLicense.IsLicensed)
                {
                    Logit.LogInformationMessage("Inside OLicenseWord.IsLicensed");

                    // Load an MHT file through Aspose.Words API that supports MSG format
                    Aspose.Words.LoadOptions loadOption = new Aspose.Words.LoadOptions();
                    // Aspose.Words is told outright that the stream is MHTML rather than left to
                    // detect the format.
                    loadOption.LoadFormat = Aspose.Words.LoadFormat.Mhtml;
                    // The document is built from the MHTML written above.
                    Aspose.Words.Document doc = new Aspose.Words.Document(mhtStream, loadOption);
                    Logit.LogInformationMessage("Inside OLicenseWord after document");

                    MemoryStream dstStream = new MemoryStream();

                    // Save the MHT content as a PDF file
                    doc.Save(tempDestinationFile, Aspose.Words.SaveFormat.Pdf);

                    // The destination now holds the unencrypted PDF rendered from the MHTML.
                    Logit.LogInformationMessage("Inside OLicenseWord after Save");

                    // *** 04-April-2018, ERM_IntegrationBug_fixes, MSG/EML Password Protected Issue
                    File.Copy(tempDestinationFile, tempSourceFile, true);
                    // The source path receives a copy of that PDF and is used as the encryption
                    // input.
                    Logit.LogInformationMessage("Inside OLicenseWord after Copy");




                    // Encrypts from the source copy into the destination with the user password,
                    // the owner password, print-only rights and AES-256.
                    using (Aspose.Pdf.Facades.PdfFileSecurity objSecurity = new Aspose.Pdf.Facades.PdfFileSecurity())
                    {

                        Logit.LogInformationMessage("ApplyPasswordToPdf3");
                        objSecurity.BindPdf(tempSourceFile);
                        Logit.LogInformationMessage("ApplyPasswordToPdf31");
                        objSecurity.EncryptFile(CustomPasswordToProtectDocument, "<PDF_OWNER_PASSWORD>", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                        Logit.LogInformationMessage("ApplyPasswordToPdf32");
                        objSecurity.Save(tempDestinationFile);
                        Logit.LogInformationMessage("ApplyPasswordToPdf33");
                        Logit.LogInformationMessage("ApplyPasswordToPdf4");
                    }
                }

                //Delete the temp file
                if (File.Exists(TempdelFile))
                {
                    // Deletes the original message temp file written by GetFilePathPath.
                    File.Delete(TempdelFile);
                }

                // Deletes the .PDF copy used as encryption input, if the licensed block created
                // one.
                if (File.Exists(tempSourceFile))
                {
                    File.Delete(tempSourceFile);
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


        /// <summary>
        /// Records a monitor entry through InsertIntoMonitor_ForDocgen, logging and swallowing any
        /// exception so an error path can call it without raising another exception.
        /// </summary>
        private void InsertintoHistoryOnError(MonitorTableParameter objPAram, Logger Logit)
        {
            try
            {
                InsertIntoMonitor_ForDocgen(objPAram, Logit);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertintoHistoryOnError: " + ex.ToString());
            }
        }



    }
}
