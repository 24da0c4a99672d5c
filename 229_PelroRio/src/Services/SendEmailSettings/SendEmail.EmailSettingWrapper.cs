/*
 * Turns caller-supplied text codes into the contract enums and hands one e-mail request to exactly
 * one sending route, or runs the docgen send with a fixed execution mode and deal type. Both
 * public methods call InitializeLogger before any logging and then work through the instance
 * fields Logit, LoginId, Email_Show_Limited_Log and Use_Email_Limit_Counter, which other members
 * of this class also read. A route's true or false result only changes what gets logged in the
 * wrapper, but the docgen method returns it to its caller. Errors in either method are logged and
 * rethrown as PelroRioServiceException.
 */
#region Using Directives

using System;
using System.Data;
using System.Net.Mail;
using PelroRio.Facilities.EmailLogger;
using PelroRio.Services.Converter;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.DataContracts.SendEmailSettings.PelroRio.DataContracts.SpecPandl.V46;
using PelroRio.Services.Converter.Converter.V44;
using PelroRio.Services.MarketData;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.EntityConfig;
using PelroRio.Services.AsposeEmailLicense;
using PelroRio.Services.DocGen.DocumentGeneration;
using PelroRio.NDLib.Db.DB;
using System.Data.SqlClient;
using Aspose.Email;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Smtp;
using System.Net.NetworkInformation;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using ErrorLogger = PelroRio.Services.Converter.Converter.V44.ErrorLogger;

#endregion

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : PelroRio.DataContracts.SendEmailSettings.ISendEmailSetting
    {
        /// <summary>
        /// Entry point that turns the text codes into enums and picks one sending route. The routes
        /// are tried in a fixed order: new mapping, bond events, then corporate action or coupon
        /// payment (by misc4), client notification (by misc4), and the standard route. Only the
        /// first route that matches runs. Any exception is logged and rethrown wrapped in
        /// PelroRioServiceException. A null code string (_Dealtype, _DataType, _ProductType, misc4
        /// or Email_Limited_Log) fails on ToUpper and ends up in that same catch.
        /// </summary>
        public void SendEmailUsingEmailSettingWrapper(string EmailSettingName, string EmailAlertName, string _Deal_No, string _Dealtype, string DealSubType, string _DataType, string _ProductType, long Entity_ID, string AttachmentFullPath, string ENS_ID, string Ens_Misc1, string ENS_Misc2, string AppUserId, string Email_Limit_Counter, string Email_Limited_Log, bool UseStandardReferanceNo, bool UseEmailQTable, string RFQID, string misc4, string misc5, bool UseEmailBodyByDocgen, string EmailBodyByUser, bool UseEmailSubjectByDocgen, string EmailSubject, string ens_misc6, string ens_misc7, string ens_subject, string ENS_Email_Body, bool TOEmailByUser, string TOEmailID, bool CCEmailByUser, string CCEmailID, bool BCCEmailByUser, string BCCEmailID, string ens_misc8, string ens_misc9, string ens_misc10)
        {
            // Declared outside the try so the finally block can dispose it. CheckNewMappingEvents
            // fills it through its ref parameter, and it is then passed on to
            // SendEmailUsingNewMapping.
            System.Data.DataTable getData = null;
            try
            {
                // Runs before any Logit call. It is given the alert name, the deal number and the
                // LoginId field, so every later log line belongs to this request.
                InitializeLogger(EmailAlertName, _Deal_No, LoginId);
                System.Data.DataTable monitorTable = new System.Data.DataTable("Monitor");
                // Copies the caller's flag into the instance field. The bond route and
                // SendEmailSetting_DB read the normalized field, while the other routes are still
                // given the raw Email_Limited_Log parameter.
                Email_Show_Limited_Log = Email_Limited_Log;
                // Comes from entity configuration, not from the Email_Limit_Counter parameter.
                // That parameter goes unchanged to the new-mapping, per-email and standard routes,
                // and only the bond route receives this configured value.
                Use_Email_Limit_Counter = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_Email_Limit_Counter", 0, "");
                // Normalization is case-insensitive. "yes" or "Y" becomes "Y", and "no" or "n"
                // becomes "N". Any other text, such as "true", stays as given and does not equal
                // "N", so it turns verbose logging off just as "Y" does.
                if (Email_Show_Limited_Log.ToUpper() == "YES" || Email_Show_Limited_Log.ToUpper() == "Y")
                {
                    Email_Show_Limited_Log = "Y";
                }
                if (Email_Show_Limited_Log.ToUpper() == "NO" || Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Email_Show_Limited_Log = "N";
                }
                // Uses the same rule as the flag above, for example "Yes" becomes "Y". An
                // unrecognized value is passed on unchanged to the bond route.
                if (Use_Email_Limit_Counter.ToUpper() == "YES" || Use_Email_Limit_Counter.ToUpper() == "Y")
                {
                    Use_Email_Limit_Counter = "Y";
                }
                if (Use_Email_Limit_Counter.ToUpper() == "NO" || Use_Email_Limit_Counter.ToUpper() == "N")
                {
                    Use_Email_Limit_Counter = "N";
                }

                // Verbose banners and debug lines are written only when the flag normalized to
                // exactly "N". Every other value keeps the log short.
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogDebugMessage("Email_Show_Limited_Log : " + Email_Show_Limited_Log);
                    Logit.LogDebugMessage("Use_Email_Limit_Counter : " + Use_Email_Limit_Counter);
                }

                // Logged whatever the flag is, so even short logs show that this entry point ran.
                Logit.LogInformationMessage("new Client dllV1.1");

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }
                Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
                // These are the fallbacks when a code matches nothing below. An unlisted deal code
                // keeps Note_Master_ID, an unlisted data type keeps Document, and an unlisted
                // product keeps Docgen.
                PelroRio.DataContracts.SendEmailSettings.DealType dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.Note_Master_ID;
                PelroRio.DataContracts.SendEmailSettings.DataType datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Document;
                PelroRio.DataContracts.SendEmailSettings.ProductType product = PelroRio.DataContracts.SendEmailSettings.ProductType.Docgen;

                new System.Data.DataTable("Monitor");

                // Dealtpe
                if (_Dealtype.ToUpper() == "NOTE_MASTER_ID")
                {
                    // Every code in this chain, NOTE_MASTER_ID included, maps to ORDER. Only an
                    // unlisted code such as "SWAP" leaves the default Note_Master_ID. The checks
                    // are separate ifs that each call ToUpper again, but because the codes are all
                    // different, at most one can match.
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ORDERNO")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "DEAL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "PRODUCT")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "RFQ")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "FIXING")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "LIMITS")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ROW_EMAIL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ROWEMAIL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ORDER")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "THRESHOLDLIMITALERT")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "DCD_RFQ")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ELN_RFQ")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "NONSTANDARDREFERANCE")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "REPORTALERT")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "DCD_DEAL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "SINGLE")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "CUSTOMERPROFILE")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "RFQGROUP")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "CUSTOMER_STATMENT")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "FX_DEAL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "FX_ORDER")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "INTERFACEBATCHCOUNT")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "ELN_DEAL")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "CUSTOMERMARGIN")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "NOR_ORDER")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                if (_Dealtype.ToUpper() == "DOCMAP")
                {
                    dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.ORDER;
                }
                // Dealtpe

                // DataType
                if (_DataType.ToUpper() == "TXT")
                {
                    // Matching is case-insensitive, so "pdf" becomes PDF and "Excel" becomes
                    // Excel. A value such as "CSV" matches nothing and keeps the Document default.
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.TXT;
                }
                if (_DataType.ToUpper() == "DOCUMENT")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Document;
                }
                if (_DataType.ToUpper() == "LINK")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Link;
                }
                if (_DataType.ToUpper() == "CONTENTFILE")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.ContentFile;
                }
                if (_DataType.ToUpper() == "OTHERS")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Others;
                }
                if (_DataType.ToUpper() == "EXCEL")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Excel;
                }
                if (_DataType.ToUpper() == "PDF")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.PDF;
                }
                if (_DataType.ToUpper() == "WORD")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.Word;
                }
                if (_DataType.ToUpper() == "OTPNUMBER")
                {
                    datatype = PelroRio.DataContracts.SendEmailSettings.DataType.OTPNUMBER;
                }
                // DataType

                // Product
                if (_ProductType.ToUpper() == "DOCGEN")
                {
                    // Works the same way. "reports" becomes Reports, and an unknown product such
                    // as "PRICING" keeps the Docgen default.
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.Docgen;
                }
                if (_ProductType.ToUpper() == "FILEGEN")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.Filegen;
                }
                if (_ProductType.ToUpper() == "OTP")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.OTP;
                }
                if (_ProductType.ToUpper() == "REPORTS")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.Reports;
                }
                if (_ProductType.ToUpper() == "NETSETTLEMENT")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.NetSettlement;
                }
                if (_ProductType.ToUpper() == "SPOTDATEVERIFICATION")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.SpotDateVerification;
                }
                if (_ProductType.ToUpper() == "CUSTOMERREPORTS")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.CustomerReports;
                }
                if (_ProductType.ToUpper() == "VERIFY")
                {
                    product = PelroRio.DataContracts.SendEmailSettings.ProductType.Verify;
                }
                // Product


                SendEmailSetting_DB sendemailsetting_db = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                // check event if in New mapping or old mapping
                if (CheckNewMappingEvents(ref getData, EmailAlertName, ens_misc7))
                {
                    // This branch is taken when CheckNewMappingEvents, judging by EmailAlertName
                    // and ens_misc7, reports the event as newly mapped. When it does not, control
                    // moves to the bond check, which relies on the SendEmailSetting_DB helper
                    // built with Logit, LoginId and the normalized flag.
                    Logit.LogInformationMessage("EmailAlertName 1" + EmailAlertName);
                    // The only route that receives the loaded getData table. Its result only
                    // chooses which log lines appear, because this method returns nothing and the
                    // caller learns of failure only through an exception.
                    if (SendEmailUsingNewMapping(getData, EmailSettingName, EmailAlertName, _Deal_No, dealtype, DealSubType, datatype, product, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, ENS_Email_Body, ens_subject, ens_misc7, ens_misc6, ens_misc8, ens_misc9, ens_misc10, UseEmailBodyByDocgen, UseEmailSubjectByDocgen))
                    {
                        // Written only when the new-mapping send returns true. The closing banner
                        // below is the same on both paths.
                        Logit.LogInformationMessage("Run for : new mapping");
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                    }
                    else
                    {
                        // A false result is not turned into an error. It ends like a success apart
                        // from the missing "Run for" line.
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                    }
                }
                else if (sendemailsetting_db.IsBondEmailEvents(EmailAlertName, _Deal_No, "", _Dealtype.ToString()))
                {
                    // Reached only when the event is not newly mapped. The bond check gets the raw
                    // _Dealtype text, not the converted enum, and an empty string as its third
                    // argument.
                    Logit.LogInformationMessage("Run for : bond");
                    Logit.LogInformationMessage("bond event : " + EmailAlertName);
                    // A new SendEmailBond is created for each call and shares this request's
                    // Logit. Unlike the other routes, it gets the configured limit counter and the
                    // normalized log flag, and it gets no AppUserId, RFQID, body, subject or misc4
                    // to misc7 values.
                    SendEmailBond sendemailbond = new SendEmailBond();
                    if (sendemailbond.SendEmailUsingEmailSettingBond(EmailSettingName, EmailAlertName, _Deal_No, dealtype, DealSubType, datatype, product, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, Logit, Use_Email_Limit_Counter, Email_Show_Limited_Log, ens_misc8, ens_misc9, ens_misc10))
                    {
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
                }
                // corp action and couponpayment event
                else if (misc4.ToUpper() == "CORPACTION" || misc4.ToUpper() == "BONDCOUPONPAYMENTEMAIL")
                {
                    // Tested only after both mapping checks fail. A misc4 of "CorpAction" or
                    // "bondcouponpaymentemail" lands here because of ToUpper.
                    Logit.LogInformationMessage("Run for : old mapping CORPACTIONMAIL and BONDCOUPONPAYMENTEMAIL");
                    Logit.LogInformationMessage("EmailAlertName 2" + EmailAlertName);
                    // Both event kinds share one per-email route. The caller's subject and body
                    // travel as ens_subject and ENS_Email_Body, and the user override parameters
                    // are not passed.
                    if (SendEmailUsingEmailSettingS_peremail(EmailSettingName, EmailAlertName, _Deal_No, dealtype, DealSubType, datatype, product, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, ens_misc6, ens_misc7, ens_misc8, ens_misc9, ens_misc10, UseEmailBodyByDocgen, UseEmailSubjectByDocgen, ens_subject, ENS_Email_Body))
                    {
                        Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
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
                }

                // ClientNotification Email
                else if (misc4.ToUpper() == "CLIENTNOTIFICATION")
                {
                    // Matched case-insensitively, so "ClientNotification" qualifies. It is checked
                    // only after the corporate action and coupon payment test has failed.
                    Logit.LogInformationMessage("Run for : old mapping CLIENTNOTIFICATIONEMAIL");
                    Logit.LogInformationMessage("EmailAlertName 3" + EmailAlertName);
                    // Of the ens_misc values, only ens_misc8 and ens_misc6 are forwarded here.
                    // ens_misc7, ens_misc9 and ens_misc10 are not.
                    if (SendEmailUsingEmailSettingS_peremail_ClientNotificationEmail(EmailSettingName, EmailAlertName, _Deal_No, dealtype, DealSubType, datatype, product, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, UseEmailBodyByDocgen, UseEmailSubjectByDocgen, ens_subject, ENS_Email_Body, ens_misc8, ens_misc6))
                    {
                        Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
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
                }

                else
                {
                    // Catches every remaining case, including an empty misc4 or an event that no
                    // earlier test matched.
                    Logit.LogInformationMessage("Run for : old mapping SendEmailUsingEmailSettingS");
                    Logit.LogInformationMessage("EmailAlertName 4" + EmailAlertName);
                    // The only route given the caller's body, subject, and To, CC and BCC
                    // overrides together with their ByUser switches, so changes to those
                    // parameters affect only this path.
                    if (SendEmailUsingEmailSettingS(EmailSettingName, EmailAlertName, _Deal_No, dealtype, DealSubType, datatype, product, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, UseEmailBodyByDocgen, EmailBodyByUser, UseEmailSubjectByDocgen, EmailSubject, ens_misc6, ens_misc7, ens_subject, ENS_Email_Body, TOEmailByUser, TOEmailID, CCEmailByUser, CCEmailID, BCCEmailByUser, BCCEmailID, ens_misc8, ens_misc9, ens_misc10))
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

                }
            }
            catch (Exception ex)
            {
                // Failures from this entry point are logged under the label
                // SendEmailToCustomerForReport, so search for that text when tracing wrapper
                // errors.
                Logit.LogErrorMessage("SendEmailToCustomerForReport " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // Runs after success or an exception. getData stays null when
                // CheckNewMappingEvents was never reached or did not assign it, so the null check
                // keeps cleanup from throwing over the original error.
                if (getData != null)
                {
                    getData.Dispose();
                }
            }
        }
        /// <summary>
        /// Sends a docgen-based e-mail and returns the result of SendEmailUsingDocgenS, unlike the
        /// wrapper, which returns nothing. Template and product IDs are passed through unchanged,
        /// and any exception is logged and rethrown as PelroRioServiceException.
        /// </summary>
        public bool SendEmailUsingDocgen(string EmailSettingName, string EmailAlertName, string _Deal_No, string dealtype, string executionmode, long Entity_ID, int Template_id, int Product_ID, string AttachmentFullPath, bool UseStandardReferanceNo, bool UseEmailQTable, bool UseEmailBodyByDocgen, string EmailBodyByUser, bool UseEmailSubjectByDocgen, string EmailSubject)
        {
            // Mandatory Default Values
            PelroRio.DataContracts.SendEmailSettings.ExecutionMode executionMode = PelroRio.DataContracts.SendEmailSettings.ExecutionMode.Single;
            // Both defaults already equal the only values the checks below can set, so any
            // executionmode or dealtype text, even "single" in lower case, ends up as Single and
            // DCD_DEAL. Both comparisons are case-sensitive.
            PelroRio.DataContracts.SendEmailSettings.DealType _Dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.DCD_DEAL;

            try
            {
                if (executionmode == "Single")
                {
                    executionMode = PelroRio.DataContracts.SendEmailSettings.ExecutionMode.Single;
                }
                if (dealtype == "DCD_DEAL")
                {
                    _Dealtype = PelroRio.DataContracts.SendEmailSettings.DealType.DCD_DEAL;
                }

                // Called inside the try after the enum defaults are set, so a failure here is
                // logged and wrapped like any other error.
                InitializeLogger(EmailAlertName, _Deal_No, LoginId);
                System.Data.DataTable monitorTable = new System.Data.DataTable("Monitor");

                // Both instance fields are fixed to "Y" here, which overwrites any value the
                // wrapper set on this instance. Because the flag is "Y", the start and end banners
                // in this method are never written.
                Email_Show_Limited_Log = "Y";
                Use_Email_Limit_Counter = "Y";

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingDocgen START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }
                // The boolean is returned directly, so the caller can tell a send that failed
                // without an exception from one that succeeded.
                if (SendEmailUsingDocgenS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, executionMode, Entity_ID, Template_id, Product_ID, AttachmentFullPath, UseStandardReferanceNo, UseEmailQTable, UseEmailBodyByDocgen, EmailBodyByUser, UseEmailSubjectByDocgen, EmailSubject))
                {
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingDocgen END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return true;
                }
                else
                {
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingDocgen END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Uses the method's own name as the log label, then rethrows wrapped, so callers
                // never see a bare exception from this path.
                Logit.LogErrorMessage("SendEmailUsingDocgen " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
    }
}
