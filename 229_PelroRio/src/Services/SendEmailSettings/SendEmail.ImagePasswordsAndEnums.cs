/*
 * Turns PNG, JPG and XPS files into password-protected PDFs, runs the email-setting send with a
 * fixed set of default options, and builds an HTML email body through document generation. Each
 * image method sets the Aspose PDF license, chooses the user password and builds a PDF at the
 * destination path. It then copies that PDF to the source path, encrypts from the copy and writes
 * the result back over the destination. SendEmailUsingWCFWrapper must start the logger before
 * anything else uses Logit. The class fields Logit, LoginId, Email_Show_Limited_Log,
 * Use_Email_Limit_Counter and sFilePath are shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.SendEmailSettings;
using System.Drawing;
using PelroRio.Services.DocumentGeneration;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.LSS;

using Aspose.Pdf.Facades;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Puts fileBytes, read as an image, on a single-page PDF and encrypts it to the .PDF form
        /// of tempDestinationFile. tempDestinationFile is passed by value, so the caller's variable
        /// keeps its original path. The password comes from GetCustomPasswordToProtectDocument only
        /// when the custom-password config flag is on. Any exception is logged and thrown again to
        /// the caller.
        /// </summary>
        internal void ApplyPasswordToPNG(SendEmailSetting_DB objDB, string tempSourceFile, string tempDestinationFile, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Logit.LogInformationMessage("START ApplyPasswordToMSG");
            string sCustomPasswrod = ""; bool ApplyCustomPassword = false;
            string sApplyCustomPasswrod = string.Empty; string sPassword= string.Empty;
            try
            {
                // Both paths are upper-cased as a whole, not only the extension, and every ".PNG"
                // in them becomes ".PDF". For example, "c:\tmp\a.png" becomes "C:\TMP\A.PDF". A
                // path without ".PNG" is only upper-cased.
                tempSourceFile = tempSourceFile.ToUpper().Replace(".PNG", ".PDF");
                tempDestinationFile = tempDestinationFile.ToUpper().Replace(".PNG", ".PDF");
                // The flag is compared after ToUpper, so "yes", "Yes", "Y" and "y" all enable the
                // custom password. Any other value, including an empty one, leaves
                // ApplyCustomPassword false.
                sApplyCustomPasswrod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (sApplyCustomPasswrod.ToUpper() == "YES" || sApplyCustomPasswrod.ToUpper() == "Y")
                {
                    ApplyCustomPassword = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                // The license is set on every call, before any Aspose.Pdf document is created or
                // encrypted. An invalid AsposeLicenseFilePath fails here and ends in the catch
                // block below.
                Aspose.Pdf.License oLicense = new Aspose.Pdf.License();
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                oLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                if (ApplyCustomPassword == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    // The password is derived from the database helper and the transaction
                    // identifiers, together with the optional event, transaction type and product
                    // codes.
                    sPassword = GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                                eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    // Without the flag, the user password is taken from the local sCustomPasswrod.
                    sPassword = sCustomPasswrod;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }


                String strbase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);

                Stream tempStrim = new MemoryStream(fileBytes);
                // System.Drawing decodes the bytes here only to read the pixel size used for the
                // page. The same MemoryStream is then handed to Aspose.
                Image image = Image.FromStream(tempStrim);
                string toEncode = "data:image/png;base64," + strbase64;
                int height1 = image.Height;
                int width1 = image.Width;

                //////////////************* Aspose Process *****************///////////////   
                Aspose.Pdf.Document pdfDoc = new Aspose.Pdf.Document();
                // Pages.Add gives the new document exactly one page, and the image goes onto it as
                // its only paragraph.
                Aspose.Pdf.Page page = pdfDoc.Pages.Add();
                Aspose.Pdf.Image image1 = new Aspose.Pdf.Image();
                // This stream has already been read once by Image.FromStream, so it is rewound
                // before it is passed on.
                tempStrim.Position = 0;
                image1.ImageStream = tempStrim;
                // The image's pixel height and width are assigned directly as the page size. An
                // 800x600 image therefore gives a page 600 units high and 800 wide, with the
                // 1-unit margins set below.
                page.PageInfo.Height = height1;
                page.PageInfo.Width = width1;
                page.PageInfo.Margin.Bottom = 1;
                page.PageInfo.Margin.Top = 1;
                page.PageInfo.Margin.Right = 1;
                page.PageInfo.Margin.Left = 1;
                page.Paragraphs.Add(image1); //for create new page in pdf for Aspose Process
                // The unencrypted PDF is written first to the destination path. The copy to the
                // source path that follows lets PdfFileSecurity read from the copy while it saves
                // the encrypted result over the destination.
                pdfDoc.Save(tempDestinationFile);
                // Overwrite is true, so an existing file at tempSourceFile is replaced rather than
                // causing an IOException.
                File.Copy(tempDestinationFile, tempSourceFile, true);
                using (PdfFileSecurity pdfEncrypt = new PdfFileSecurity())
                {
                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    pdfEncrypt.BindPdf(tempSourceFile);//please assign source file ,we need to give destinationfile name after encript
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    // Encrypts with AES and a 256-bit key. The user password is sPassword, the
                    // owner password is a fixed literal, and the only privilege granted is
                    // printing.
                    pdfEncrypt.EncryptFile(sPassword , "OWNER_PASSWORD_PLACEHOLDER", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    // Overwrites the unencrypted PDF at tempDestinationFile, so only the encrypted
                    // version remains at that path.
                    pdfEncrypt.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
                // The intermediate copy and the caller-supplied TempdelFile are deleted only after
                // a successful save. If an exception is thrown earlier, both may stay on disk.
                if (File.Exists(tempSourceFile))
                {
                    File.Delete(tempSourceFile);
                }
                if (File.Exists(TempdelFile))
                {
                    File.Delete(TempdelFile);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack, is logged before the exception is
                // passed to the caller. The finally block still writes the END line.
                Logit.LogErrorMessage("ApplyPasswordToPdf: " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToPdf");
            }
        }
        /// <summary>
        /// Does the same as the PNG method for JPG and JPEG input, with 10-unit margins. Because
        /// tempDestinationFile is a ref parameter, the caller's variable ends up holding the .PDF
        /// path used for the encrypted output.
        /// </summary>
        internal void ApplyPasswordToJPG(SendEmailSetting_DB objDB, string tempSourceFile, ref string tempDestinationFile, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Logit.LogInformationMessage("START ApplyPasswordToJPG");
            string sCustomPasswrod = ""; bool ApplyCustomPassword = false;
            string sApplyCustomPasswrod = string.Empty; string sPassword= string.Empty;
            try
            {
                // The switch reads the extension of the destination path only, so ".jpeg" and
                // ".JPG" both match after ToUpper. For example, "c:\out\x.jpeg" becomes
                // "C:\OUT\X.PDF". Any other extension leaves both paths unchanged and not
                // upper-cased.
                string Extension = Path.GetExtension(tempDestinationFile).ToUpper().Trim();

                switch (Extension)
                {
                    case ".JPEG":
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".JPEG", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".JPEG", ".PDF");
                        break;
                    case ".JPG":
                        tempSourceFile = tempSourceFile.ToUpper().Replace(".JPG", ".PDF");
                        tempDestinationFile = tempDestinationFile.ToUpper().Replace(".JPG", ".PDF");
                        break;
                }
                sApplyCustomPasswrod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (sApplyCustomPasswrod.ToUpper() == "YES" || sApplyCustomPasswrod.ToUpper() == "Y")
                {
                    ApplyCustomPassword = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Aspose.Pdf.License oLicense = new Aspose.Pdf.License();
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                oLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                if (ApplyCustomPassword == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    sPassword = GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo,
                                                eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    sPassword = sCustomPasswrod;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }

                string toEncode = "";
                var base64string = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                // One MemoryStream serves both purposes: it gives System.Drawing the width and
                // height, and after being rewound it becomes the Aspose image source.
                var imageStream = new MemoryStream(fileBytes);
                var image = Image.FromStream(imageStream);
                toEncode = "data:image/png;base64," + base64string;
                var height = image.Height;
                var width = image.Width;

                //////////////////////************* Aspose Process *****************///////////////   
                Aspose.Pdf.Document pdfDoc = new Aspose.Pdf.Document();
                Aspose.Pdf.Page page = pdfDoc.Pages.Add();
                Aspose.Pdf.Image image1 = new Aspose.Pdf.Image();
                imageStream.Position = 0;
                image1.ImageStream = imageStream;
                page.PageInfo.Height = height;
                page.PageInfo.Width = width;
                // Margins here are 10 units on each side, against 1 in the PNG method, so the
                // image area is 20 units smaller in each direction than the page.
                page.PageInfo.Margin.Bottom = 10;
                page.PageInfo.Margin.Top = 10;
                page.PageInfo.Margin.Right = 10;
                page.PageInfo.Margin.Left = 10;
                page.Paragraphs.Add(image1); //for create new page in pdf for Aspose Process
                pdfDoc.Save(tempDestinationFile);
                Logit.LogInformationMessage("ApplyPasswordToJPG:after save");
                // As in the PNG method, the saved PDF is copied so that encryption can read from
                // the copy and overwrite the destination.
                File.Copy(tempDestinationFile, tempSourceFile, true);
                Logit.LogInformationMessage("ApplyPasswordToJPG:after copy");
                using (PdfFileSecurity pdfEncrypt = new PdfFileSecurity())
                {
                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    pdfEncrypt.BindPdf(tempSourceFile);//please assign source file ,we need to give destinationfile name after encript
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    pdfEncrypt.EncryptFile(sPassword, "OWNER_PASSWORD_PLACEHOLDER", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    pdfEncrypt.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
                if (File.Exists(tempSourceFile))
                {
                    File.Delete(tempSourceFile);
                }
                if (File.Exists(TempdelFile))
                {
                    File.Delete(TempdelFile);
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToJPG: " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToJPG");
            }
        }
        /// <summary>
        /// Converts XPS bytes directly to PDF through Aspose's XPS loader, with no image step and
        /// no path renaming. It then encrypts the result in the same way as the image methods.
        /// tempDestinationFile is taken by ref but is not reassigned in this method.
        /// </summary>
        internal void ApplyPasswordToXPS(SendEmailSetting_DB objDB, string tempSourceFile, ref string tempDestinationFile, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, string AsposeLicenseFilePath, byte[] fileBytes, string TempdelFile, string eventCode = "", string transactionType = "", string productCode = "")
        {
            Logit.LogInformationMessage("START ApplyPasswordToXPS");
            string sCustomPasswrod = ""; bool ApplyCustomPassword = false;
            string sApplyCustomPasswrod = string.Empty; string sPassword= string.Empty;
            try
            {
                sApplyCustomPasswrod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseCustomPasswordToProtectDocument", 0, "");
                if (sApplyCustomPasswrod.ToUpper() == "YES" || sApplyCustomPasswrod.ToUpper() == "Y")
                {
                    ApplyCustomPassword = true;
                    Logit.LogInformationMessage("DocGen_UseCustomPasswordToProtectDocument=Y");
                }
                Logit.LogInformationMessage("Aspose License File Path:" + AsposeLicenseFilePath);
                Aspose.Pdf.License oLicense = new Aspose.Pdf.License();
                Logit.LogDebugMessage("Start : Setting Aspose License1.");
                oLicense.SetLicense(AsposeLicenseFilePath);
                Logit.LogDebugMessage("End : Setting Aspose License1.");
                if (ApplyCustomPassword == true)
                {
                    Logit.LogInformationMessage("before GetCustomPasswordToProtectDocument");
                    sPassword = GetCustomPasswordToProtectDocument(objDB, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, eventCode, transactionType, productCode);
                    Logit.LogInformationMessage("after GetCustomPasswordToProtectDocument");
                    Logit.LogInformationMessage("ApplyPasswordToPdf1");
                }
                else
                {
                    sPassword = sCustomPasswrod;
                    Logit.LogInformationMessage("ApplyPasswordToPdf2");
                }

                Aspose.Pdf.XpsLoadOptions loadOptions = new Aspose.Pdf.XpsLoadOptions();

                var base64string = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                // Load source XPS file
                Aspose.Pdf.Document doc = new Aspose.Pdf.Document(new MemoryStream(fileBytes), loadOptions);
                Logit.LogInformationMessage("ApplyPasswordToXPS: after document");
                MemoryStream targetStream = new MemoryStream();
                // SaveFormat.Pdf writes the converted document to tempDestinationFile, whatever
                // extension that path has.
                doc.Save(tempDestinationFile, Aspose.Pdf.SaveFormat.Pdf);
                Logit.LogInformationMessage("ApplyPasswordToXPS: after save");
                File.Copy(tempDestinationFile, tempSourceFile, true);
                Logit.LogInformationMessage("ApplyPasswordToXPS: after copy");
                using (PdfFileSecurity pdfEncrypt = new PdfFileSecurity())
                {
                    Logit.LogInformationMessage("ApplyPasswordToPdf3");
                    pdfEncrypt.BindPdf(tempSourceFile);//please assign source file ,we need to give destinationfile name after encript
                    Logit.LogInformationMessage("ApplyPasswordToPdf31");
                    // Same AES-256, print-only encryption as in the PNG and JPG methods, reading
                    // from the copied source and saving over the destination.
                    pdfEncrypt.EncryptFile(sPassword, "OWNER_PASSWORD_PLACEHOLDER", Aspose.Pdf.Facades.DocumentPrivilege.Print, Aspose.Pdf.Facades.KeySize.x256, Aspose.Pdf.Facades.Algorithm.AES);
                    Logit.LogInformationMessage("ApplyPasswordToPdf32");
                    pdfEncrypt.Save(tempDestinationFile);
                    Logit.LogInformationMessage("ApplyPasswordToPdf33");
                    Logit.LogInformationMessage("ApplyPasswordToPdf4");
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ApplyPasswordToXPS error : " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ApplyPasswordToXPS");
            }
        }
        /// <summary>
        /// Starts the logger, fills in fixed default options, and maps _Dealtype and the fixed data
        /// and product names to enums. It then delegates the send to SendEmailUsingEmailSettingS
        /// with the numeric Entity_ID. It returns an empty string whether that call returns true or
        /// false, and rethrows any exception.
        /// </summary>
        public string SendEmailUsingWCFWrapper(string EmailSettingName, string EmailAlertName, string _Deal_No, string _Dealtype, string Entity_ID)
        {
            try
            {
                // This must come first, because every later step writes through Logit with
                // EmailAlertName as its context.
                InitializeLogger(EmailAlertName, "System", "AUTO");
                Logit.LogInformationMessage("****************Function SendEmailUsingWCFWrapper START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");
                #region :: Business Logic ::
                string strEmailAlertName = EmailAlertName;
                string strDataTypeName = "DOCUMENT";
                string strProductTypeName = "DOCGEN";
                string strTransactionEventCode = "";
                // These locals are the fixed option set passed to SendEmailUsingEmailSettingS.
                // Among them are a limit of "100" transactions per email with the limit enabled,
                // queueing turned on, and "System" as the override user.
                string strTransactionMaxLimitPerEmail = "100";
                string strBCC_Eamils = "";
                string strOverrideEmailAddress = "";
                string strOverrideUserId = "System";
                string DCD_Chk_CP_Type = "2";
                string strDynamic_Remark = "Y";
                bool blStartQueue = true;
                bool blFailedLogConsideringSingleEmail = false;
                string TransactionComment = "";
                string OverrideEmailSubjectContent = "";
                string OverrideEmailBodyContent = "";
                bool OverrideEmailBodyContentIsDynamic = true;
                string Prioreity_Attachment = "";
                bool Applymaxlimitperemail = true;
                string FileUrl = "";
                string Transaction_Source_Detail = "";
                string CNDealType = "";

                string _EmailBodyContent = "";
                string _MULTIPLE_ATT_OPTION = "";
                bool _IS_VAR_DEAL_EXECUTION_W_R_TO_SPOT_DATE = false;
                string _VAR_DEAL_EXECUTION_W_R_TO_SPOT_DATE_VALUE = "";
                bool _IS_VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE = false;
                string _VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE = "";
                bool _IS_VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE_VALUE = false;
                string _VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE_VALUE = "";
                string strIsRowLevel = "";
                string isStaticAutomatic = "";
                string strAdditionalDetail = "";
                // The field takes strDynamic_Remark, which is fixed at "Y" above. The field
                // therefore holds "Y" after normalising, and the "N"-only debug and banner logs in
                // this method are skipped.
                Email_Show_Limited_Log = strDynamic_Remark;
                // The config value is normalised so that "yes"/"y" become "Y" and "no"/"n" become
                // "N". Any other value is kept as returned.
                Use_Email_Limit_Counter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_Email_Limit_Counter", 0, "");
                if (Email_Show_Limited_Log.ToUpper() == "YES" || Email_Show_Limited_Log.ToUpper() == "Y")
                {
                    Email_Show_Limited_Log = "Y";
                }
                if (Email_Show_Limited_Log.ToUpper() == "NO" || Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Email_Show_Limited_Log = "N";
                }
                if (Use_Email_Limit_Counter.ToUpper() == "YES" || Use_Email_Limit_Counter.ToUpper() == "Y")
                {
                    Use_Email_Limit_Counter = "Y";
                }
                if (Use_Email_Limit_Counter.ToUpper() == "NO" || Use_Email_Limit_Counter.ToUpper() == "N")
                {
                    Use_Email_Limit_Counter = "N";
                }
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogDebugMessage("Email_Show_Limited_Log : " + Email_Show_Limited_Log);
                    Logit.LogDebugMessage("Use_Email_Limit_Counter : " + Use_Email_Limit_Counter);
                }
                #endregion
                Logit.LogInformationMessage("new Client dllV1.1");

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }
                Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
                #region : : Enum Assignment
                // Initial values. A _Dealtype that matches none of the names below keeps
                // Note_Master_ID.
                DealType enumDealType = DealType.Note_Master_ID;
                DataType enumDataType = DataType.Document;
                ProductType enumProductType = ProductType.Docgen;
                #endregion

                #region Enum Conversion
                var dtDetail = new DataTable("Monitor");
                //DealType
                if (_Dealtype.ToUpper() == "NOTE_MASTER_ID") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ORDERNO") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "DEAL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "PRODUCT") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "RFQ") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "FIXING") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "LIMITS") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ROW_EMAIL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ROWEMAIL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ORDER") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "THRESHOLDLIMITALERT") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "DCD_RFQ") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ELN_RFQ") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "NONSTANDARDREFERANCE") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "REPORTALERT") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "DCD_DEAL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "SINGLE") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "CUSTOMERPROFILE") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "RFQGROUP") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "CUSTOMER_STATMENT") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "FX_DEAL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "FX_ORDER") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "INTERFACEBATCHCOUNT") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "ELN_DEAL") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "CUSTOMERMARGIN") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "NOR_ORDER") { enumDealType = DealType.ORDER; };
                if (_Dealtype.ToUpper() == "DOCMAP") { enumDealType = DealType.ORDER; };

                //DataType
                if (strDataTypeName.ToUpper() == "TXT") { enumDataType = DataType.TXT; };
                if (strDataTypeName.ToUpper() == "DOCUMENT") { enumDataType = DataType.Document; };
                if (strDataTypeName.ToUpper() == "LINK") { enumDataType = DataType.Link; };
                if (strDataTypeName.ToUpper() == "CONTENTFILE") { enumDataType = DataType.ContentFile; };
                if (strDataTypeName.ToUpper() == "OTHERS") { enumDataType = DataType.Others; };
                if (strDataTypeName.ToUpper() == "EXCEL") { enumDataType = DataType.Excel; };
                if (strDataTypeName.ToUpper() == "PDF") { enumDataType = DataType.PDF; };
                if (strDataTypeName.ToUpper() == "WORD") { enumDataType = DataType.Word; };
                if (strDataTypeName.ToUpper() == "OTPNUMBER") { enumDataType = DataType.OTPNUMBER; };

                //ProductType
                if (strProductTypeName.ToUpper() == "DOCGEN") { enumProductType = ProductType.Docgen; };
                if (strProductTypeName.ToUpper() == "FILEGEN") { enumProductType = ProductType.Filegen; };
                if (strProductTypeName.ToUpper() == "OTP") { enumProductType = ProductType.OTP; };
                if (strProductTypeName.ToUpper() == "REPORTS") { enumProductType = ProductType.Reports; };
                if (strProductTypeName.ToUpper() == "NETSETTLEMENT") { enumProductType = ProductType.NetSettlement; };
                if (strProductTypeName.ToUpper() == "SPOTDATEVERIFICATION") { enumProductType = ProductType.SpotDateVerification; };
                if (strProductTypeName.ToUpper() == "CUSTOMERREPORTS") { enumProductType = ProductType.CustomerReports; };
                if (strProductTypeName.ToUpper() == "VERIFY") { enumProductType = ProductType.Verify; };
                #endregion
                SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                Logit.LogInformationMessage("Run for : old mapping SendEmailUsingEmailSettingS");
                Logit.LogInformationMessage("EmailAlertName 4" + EmailAlertName);
                // Convert.ToInt64 throws FormatException for a non-numeric Entity_ID and returns 0
                // for a null one. The boolean result only decides which closing log lines are
                // written, and both branches behave the same here.
                if (SendEmailUsingEmailSettingS(EmailSettingName, EmailAlertName, _Deal_No, enumDealType, strEmailAlertName, enumDataType, enumProductType, Convert.ToInt64(Entity_ID), strTransactionEventCode, strTransactionMaxLimitPerEmail, strBCC_Eamils, strOverrideEmailAddress, strOverrideUserId, DCD_Chk_CP_Type, strDynamic_Remark, blStartQueue, blFailedLogConsideringSingleEmail, TransactionComment, OverrideEmailSubjectContent, OverrideEmailBodyContent, OverrideEmailBodyContentIsDynamic, Prioreity_Attachment, Applymaxlimitperemail, FileUrl, Transaction_Source_Detail, CNDealType, _EmailBodyContent, _MULTIPLE_ATT_OPTION, _IS_VAR_DEAL_EXECUTION_W_R_TO_SPOT_DATE, _VAR_DEAL_EXECUTION_W_R_TO_SPOT_DATE_VALUE, _IS_VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE, _VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE, _IS_VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE_VALUE, _VAR_DEAL_SPOT_DATE_W_R_TO_TRADE_DATE_VALUE, strIsRowLevel, isStaticAutomatic, strAdditionalDetail))
                {
                    Logit.LogInformationMessage("Inside SendEmailUsingEmailSettingS");
                    if (Email_Show_Limited_Log == "N")
                    {

                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                }
                else
                {
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                }
                // The string result carries no status. Success and failure both return empty, and
                // errors reach the caller only as exceptions.
                return "";
            }
            catch (Exception ex)
            {
                // Rethrows to the caller without any extra logging in this method.
                throw ex;
            }
        }

  

        /// <summary>
        /// Requests generated documents for the deal and customer, and writes the first response's
        /// bytes to a timestamped .html file under DOCGEN_TEMP_PATH. It reads that file back as
        /// text, deletes it and returns the text. It returns an empty string for no rows, a missing
        /// config value, a missing folder or any exception, and never throws.
        /// </summary>
        private string GetEmailBody_Clientnotification(int HomeEntity, string EntityCode, string EntityName, int HomeEntityLanguageId, string LoginId, string EmailAlertName, string Deal_no, long Entity_ID, string _DealType, string Email_Show_Limited_Log, string EvtCal, string CustomerID)
        {
            DataTable dtHtmlFileByte = null;
            DocGenRequest objRequestParameter = null;
            byte[] aBytes = null;
            try
            {
                Logit.LogInformationMessage("GetEmailBody : START");

                dtHtmlFileByte = new DataTable("temp");
                DocumentGeneration.DocumentGeneration objDocumentGeneration = new DocumentGeneration.DocumentGeneration();
                objRequestParameter = new DocGenRequest();
                if (Email_Show_Limited_Log.ToUpper() == "N") { Logit.LogDebugMessage("oRequestParameter object created."); }
                DocGenResponse[] oResponseParameter = new DocGenResponse[0];
                if (Email_Show_Limited_Log.ToUpper() == "N") { Logit.LogDebugMessage("oResponseParameter object created."); }
               
                    objRequestParameter.HomeEntityId = HomeEntity;
                    objRequestParameter.HomeEntityCode = EntityCode;
                    objRequestParameter.HomeEntityName = EntityName;
                    objRequestParameter.HomeEntityLanguageId = HomeEntityLanguageId;
                    objRequestParameter.LoginId = LoginId;
                    // A non-empty EvtCal switches the transaction type to "RowEmail" and passes
                    // the trimmed EvtCal in Misc5. Otherwise _DealType is used as the transaction
                    // type. A null EvtCal reaches Trim and throws, and the catch block turns that
                    // into an empty result.
                    if (EvtCal != "")
                    {
                        objRequestParameter.Misc5 = EvtCal.Trim();
                        objRequestParameter.TransactionType = "RowEmail";
                    }
                    else
                    {
                        objRequestParameter.TransactionType = _DealType;
                    }
                    objRequestParameter.TransactionEventCode = EmailAlertName;
                    // Deal and customer are joined with "~", so Deal_no "123" and CustomerID "C9"
                    // give "123~C9".
                    objRequestParameter.BulkTransactionNumber = Deal_no + "~" + CustomerID;
                    objRequestParameter.DocumentGenerationCallingFrom = "EmailService";
                    // The source-system value is "GenerationSystem=" followed by the local host
                    // name and whatever GenerationSystemDetails appends.
                    objRequestParameter.DocumentGenerationSourceSystem = "GenerationSystem=" + System.Net.Dns.GetHostName() + GenerationSystemDetails();
                    if (Email_Show_Limited_Log.ToUpper() == "N") { Logit.LogInformationMessage("Before GenerateDocument call."); }
               
                DocGenResponse[] aDocGenResponse = objDocumentGeneration.GenerateDocument(objRequestParameter);
                Logit.LogInformationMessage("After GenerateDocument call.");

                var lists = new List<DocGenResponse>();
                // The ToDataTable extension converts the response array. Each response becomes a
                // row, and only row 0 is used below.
                dtHtmlFileByte = aDocGenResponse.ToDataTable<DocGenResponse>();
                if (dtHtmlFileByte.Rows.Count == 0)
                {
                    Logit.LogErrorMessage("GetEmailBody : dtHtmlFileByte return 0 rows so email body is not created.");
                    return "";
                }
                // The temp folder is looked up for Entity_ID. An empty value ends the method with
                // an empty body rather than falling back to another folder.
                string ConfigFolder = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (ConfigFolder == "")
                {
                    Logit.LogInformationMessage("GetEmailBody : ReadTemplateFile : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                    return "";
                }
                else
                {
                    if (Directory.Exists(ConfigFolder))
                    {
                        // The name is built from the temp folder, the alert name, the deal number
                        // and the current time, so two calls in the same second with the same
                        // alert and deal share a path. sFilePath is a class field, not a local.
                        sFilePath = ConfigFolder + "\\" + EmailAlertName + "_" + Deal_no + System.DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".html";
                        if (Email_Show_Limited_Log.ToUpper() == "N")
                            Logit.LogInformationMessage("GetEmailBody : Temp path for Reading template exists path is , " + sFilePath);
                    }
                    else
                    {
                        Logit.LogErrorMessage("Temp path not found for temp template file creation. email not send." + ConfigFolder);
                        return "";
                    }
                }

                // A DBNull or non-byte value in GeneratedFileBytes makes this cast throw
                // InvalidCastException, and the catch block turns that into an empty body.
                aBytes = (byte[])(dtHtmlFileByte.Rows[0]["GeneratedFileBytes"]);
                Logit.LogInformationMessage("aBytes : " + aBytes.Length.ToString());
                // FileMode.Create truncates any existing file at sFilePath before the bytes are
                // written.
                using (FileStream fs = new FileStream(sFilePath, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(aBytes, 0, aBytes.Length);
                    fs.Close();
                }
                Logit.LogInformationMessage("GetEmailBody : Byte array fill in file name= " + sFilePath);


                if (File.Exists(sFilePath))
                {

                    // The whole file is read back as text, with encoding detected from a
                    // byte-order mark and UTF-8 otherwise. The file is then deleted before the
                    // body is returned.
                    var strBody = File.ReadAllText(sFilePath);
                    File.Delete(sFilePath);
                    Logit.LogInformationMessage("GetEmailBody : file " + sFilePath+" Deleted successfully");
                    return (strBody);
                }
                else { return ""; }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so callers see only an empty string.
                Logit.LogErrorMessage("GetEmailBody : Error occurred while docx to html conversion " + ex.ToString());

                return "";
            }
            finally
            {
                Logit.LogInformationMessage("GetEmailBody : END");
                // The finally block disposes the DataTable on every path, including the early
                // returns.
                if (dtHtmlFileByte != null) dtHtmlFileByte.Dispose();
                objRequestParameter = null;
            }

        }
        
    }
}
