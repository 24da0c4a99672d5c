/*
 * Routes outgoing email requests for deals, alerts and event calendars to the matching sender, and
 * records each run in a log that belongs to the instance. Each public entry point calls
 * InitializeLogger, sets the limited-log flag in the shared fields (three of them also read the
 * limit-counter setting from entity config), writes END banners only when that flag is "N", and
 * hands the work to a sender method that returns true or false. SendEmailUsingEmailSetting also
 * picks a sender in a fixed order: new-mapping events, then bond events, then the misc4 value. The
 * public entry points log a failure and rethrow it as PelroRioServiceException, while
 * CreateStringFromDTO and CheckQEmailStatusFlag log it and return "" or false. The logger, flags
 * and monitor table are instance fields that each call overwrites, so state carries over from one
 * call on an instance to the next.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.SendEmailSettings;
using System.Data;
using System.Net.Mail;
using PelroRio.Services.GenericWCFB2B;
using PelroRio.NDLib.Core.Com;
using System.IO;
using PelroRio.SVCLib.Core.LSS;
using System.Timers;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.DocGen;
using PelroRio.Services.DocGen;
using PelroRio.DataContracts.Market;
using PelroRio.SVCLib.Core.Util; 
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// SendEmailUsingEmailSetting and CheckQEmailStatusFlag each build their own local
        /// SendEmailSetting_DB from the current logger, login and flag, rather than reading this
        /// field.
        /// </summary>
        SendEmailSetting_DB objDB;

        /// <summary>
        /// Declaring object variable for writing logs
        /// </summary>
        NDLib.Core.Com.Logger Logit;

        public bool blnCondition;

        private DataTable tag_info = new DataTable("tag_info");
        string systemTempPAth = string.Empty;
        string sFilePath = string.Empty;

        public string ReportName = string.Empty;
      
        /// <summary>
        /// Public, so a caller can set it before the first entry point runs; the logger captures it
        /// only at creation, so a later change does not reach the log's login.
        /// </summary>
        public string LoginId = "AUTO";
        /// <summary>
        /// Replaced with a new empty table named "Monitor" at the start of each
        /// SendEmailForInterface call, so rows from an earlier call do not carry over.
        /// </summary>
        System.Data.DataTable dtInsertIntoMonitor;
        /// <summary>
        /// Limited-log flag shared by every method of the instance. "N" writes the START/END
        /// banners and the extra debug lines, and "Y" keeps the log short. Each entry point
        /// overwrites it before logging, and each SendEmailSetting_DB built here receives the value
        /// current at that moment.
        /// </summary>
        public string Email_Show_Limited_Log = "NO";
        /// <summary>
        /// Read from the entity config key Use_Email_Limit_Counter by three entry points and set to
        /// "Y" by SendEmailForThresholdCheck. In SendEmailUsingEmailSetting only the bond sender
        /// receives this field; the other senders called here get the caller's Email_Limit_Counter
        /// argument.
        /// </summary>
        public string Use_Email_Limit_Counter = "NO";
        public DataTable CcyInfoFunctionName;
        public string UseEmailDefaultCredential = "";
        string TempEmailAlterName = "";
        public string EveCalSPParam = "";

        public DataTable dtTagValue = new DataTable("dtTagValue");

        
        /// <summary>
        /// Does no setup, so Logit stays null until an entry point calls InitializeLogger. The
        /// error paths of CreateStringFromDTO and CheckQEmailStatusFlag depend on that call having
        /// happened first.
        /// </summary>
        public SendEmail()
        {
             

        }

    

        /// <summary>
        /// Creates the logger only once per instance. Later calls with a different event or deal
        /// keep the first logger and its file name. The name looks like
        /// "PelroRioEmail_&lt;Event&gt;_&lt;deal&gt;_&lt;15 random chars&gt;". The random suffix
        /// keeps parallel runs for the same event and deal from sharing one file.
        /// </summary>
        private void InitializeLogger(string Event, string _deal_no, string LoginId = "AUTO")
        {
            if (Logit == null)
            {
                // Any failure reading the log path or log settings falls back to a fixed
                // "PelroRioEmail" logger in the directory of the service log path. This means
                // Logit is never left null after this method runs.
                try
                {
                    // Email_Logs from entity config gives the log folder, and the level and file
                    // format come from the LOG section of the INI file. An exception from any of
                    // these reads lands in the fallback below.
                    string logPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Email_Logs", 0, "");

                    Logit = new Logger(LoginId, "PelroRioEmail_" + Event + "_" + _deal_no + "_" + this.GenerateRandomAlfaNumeric(), "",
                    logPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control is turned on only for a logger built on this normal path; the
                    // fallback logger in the catch does not get this call.
                    Logit.SetLogSizeControlParams(true, 5000);
                }
                catch (Exception)
                {
                    // The fallback ignores the INI level and format and uses DEBUG and INTERNAL.
                    // Its file name carries no event, deal or random suffix, so every run that
                    // falls back writes under the same name.
                    Logit = new Logger("", "PelroRioEmail", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        #region "FOR EVENT CALENDARS"
        /// <summary>
        /// Flattens an event calendar DTO into one string of key=value pairs separated by '|', in a
        /// fixed field order. For example, strProductID "P1" and cboRM "R2" give
        /// "strProductID=P1|SchemeCode=…|cboRM=R2". A null string field yields an empty value,
        /// because C# concatenation treats null as empty. Values are not escaped, so a value that
        /// contains '|' produces an extra segment when the string is split.
        /// </summary>
        private string CreateStringFromDTO(EventCalendarlDTO EvtCal)
        {
            try
            {
                StringBuilder strbEventCal = new StringBuilder();

                strbEventCal.Append("strProductID=" + EvtCal.strProductID + "|");
                strbEventCal.Append("SchemeCode=" + EvtCal.SchemeCode + "|");
                strbEventCal.Append("Frequency=" + EvtCal.Frequency + "|");
                strbEventCal.Append("FromDate=" + EvtCal.FromDate + "|");
                strbEventCal.Append("ToDate=" + EvtCal.ToDate + "|");
                strbEventCal.Append("EventName=" + EvtCal.EventName + "|");
                strbEventCal.Append("EntityID=" + EvtCal.EntityID + "|");
                strbEventCal.Append("ProductName=" + EvtCal.ProductName + "|");
                strbEventCal.Append("strEventgrouping=" + EvtCal.strEventgrouping + "|");
                strbEventCal.Append("Processed=" + EvtCal.Processed + "|");
                strbEventCal.Append("EventNameActual=" + EvtCal.EventNameActual + "|");
                strbEventCal.Append("CboDailyValue=" + EvtCal.CboDailyValue + "|");
                strbEventCal.Append("chkLauchedProdState=" + EvtCal.chkLauchedProdState + "|");
                strbEventCal.Append("cboShowEvents=" + EvtCal.cboShowEvents + "|");
                strbEventCal.Append("CboDealValue=" + EvtCal.CboDealValue + "|");
                strbEventCal.Append("Str_Event_Group_Name=" + EvtCal.Str_Event_Group_Name + "|");
                strbEventCal.Append("cboIssuer=" + EvtCal.cboIssuer + "|");
                strbEventCal.Append("sendEmail=" + EvtCal.sendEmail + "|");
                strbEventCal.Append("cboTemplate=" + EvtCal.cboTemplate + "|");
                strbEventCal.Append("cboCustId=" + EvtCal.cboCustId + "|");
                // The last pair has no trailing pipe, so splitting the result on '|' gives exactly
                // 21 segments when no value contains a pipe.
                strbEventCal.Append("cboRM=" + EvtCal.cboRM + "");
                
                
                return strbEventCal.ToString();
            }
            catch (Exception ex)
            {
                // A null EvtCal lands here. The error goes to Logit, which must already exist or
                // the catch itself throws, and the empty return tells the caller that no string
                // was built.
                this.Logit.LogErrorMessage("CreateStringFromDTO : Error occurred while Collecting EvtCal DTO records " + ex.ToString());
                return "";
            }
        }
        #endregion 
        
        /// <summary>
        /// Entry point for the row email path. It normalises the limited-log flag, then delegates
        /// to SendEmailForRowEmailS. Any exception is logged and rethrown wrapped in
        /// PelroRioServiceException, so callers never see the raw exception type.
        /// </summary>
        public bool SendEmailForRowEmail(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string DealSubType,  DataType _DataType, ProductType _ProductType, Int64 Entity_ID, string AttachmentFullPath, EventCalendarlDTO Event_cal_Input_Param, string _Email_Limit_Counter, string _Email_Limited_Log, bool UseNonRefNumber)
        {
            try
            {
                InitializeLogger(EmailAlertName, LoginId);
                Email_Show_Limited_Log = _Email_Limited_Log;

                // Any value other than YES/Y/NO/N collapses to "N", so an unrecognised flag gives
                // full logging. A null flag throws here and surfaces as PelroRioServiceException.
                if (Email_Show_Limited_Log.ToUpper() == "YES" || Email_Show_Limited_Log.ToUpper() == "Y")
                {
                    Email_Show_Limited_Log = "Y";
                }
                else if (Email_Show_Limited_Log.ToUpper() == "NO" || Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Email_Show_Limited_Log = "N";
                }
                else
                {
                    Email_Show_Limited_Log = "N";
                }

                // The START banner is written whatever the flag; only the END banners below depend
                // on it.
                Logit.LogInformationMessage("****************Function SendEmailUsingEmailSetting START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");

                // In this function Have to send email for Row Email.

                if (this.SendEmailForRowEmailS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, Event_cal_Input_Param, _Email_Limit_Counter, Email_Show_Limited_Log, UseNonRefNumber))
                {
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("****************Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");
                    }
                    return true;
                }

                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("****************Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");
                }
                return false;
            }
            catch (Exception ex)
            {
                // Only ex.Message goes to the log here, not the stack trace.
                Logit.LogErrorMessage("SendEmailToCustomerForReport " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
         

        /// <summary>
        /// GenerateRandomAlfaNumeric random string
        /// </summary>
        /// <returns></returns>
        protected string GenerateRandomAlfaNumeric()
        {
            string alphabetss = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string alphabetsC = "abcdefghijklmnopqrstuvwxyz";
            string numbers = "1234567890";

            // The pool holds the digits, the upper-case letters, the lower-case letters, then the
            // digits again: 72 entries with each digit present twice. On any one draw a digit is
            // therefore twice as likely as a given letter.
            string alphabetsAndNumber = numbers;
            alphabetsAndNumber = alphabetsAndNumber + alphabetss + alphabetsC + numbers;

            int intMaxSize = 15;
            string strNewOTP = string.Empty;
            string tempChar;
            // A new Random is built on every call. On .NET Framework, which seeds it from the tick
            // count, two calls very close together can produce the same suffix.
            Random random = new Random();
            // Fifteen draws are made, and the do-while rejects any character already in the
            // result, so all 15 characters differ. The pool has 62 distinct characters, so a new
            // one can always be found, though retries grow as the string fills.
            for (int intIndex = 0; intIndex < intMaxSize; intIndex++)
            {
                tempChar = "";
                do
                {
                    // Next(0, 72) returns 0 to 71, which is always a valid index into the pool.
                    int Max = random.Next(0, alphabetsAndNumber.Length);
                    tempChar = alphabetsAndNumber.ToCharArray()[Max].ToString();
                } while ((strNewOTP.IndexOf(tempChar) != -1));

                strNewOTP = String.Concat(strNewOTP, tempChar);
            }
            return strNewOTP;
        }


        /// <summary>
        /// Entry point for the utility path. It sets both flags, logs the run and returns whatever
        /// SendEmailUsingEmailSettingUtilityS returns. Unlike SendEmailUsingEmailSetting, it does
        /// no routing and takes the TO and CC addresses as plain strings.
        /// </summary>
        public bool SendEmailUsingEmailSettingUtility(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string DealSubType, DataType _DataType, ProductType _ProductType, Int64 Entity_ID, string AttachmentFullPath, string ENS_ID, string Ens_Misc1, string ENS_Misc2, string AppUserId, string Email_Limit_Counter, string Email_Limited_Log, bool UseStandardReferanceNo, bool UseEmailQTable, string RFQID, string misc4, string misc5, bool UseEmailBodyByDocgen, string EmailBodyByUser, bool UseEmailSubjectByDocgen, string EmailSubject, string ens_misc6, string ens_misc7, string ens_subject, string ENS_Email_Body, string TOEmailIDByUser, string CCEmailIDByUser)
        {
            try
            {
                InitializeLogger(EmailAlertName, _Deal_No, LoginId);

                // The argument is copied first, and the checks below rewrite only values they
                // recognise.
                Email_Show_Limited_Log = Email_Limited_Log;

                Use_Email_Limit_Counter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_Email_Limit_Counter", 0, "");

                // These are two separate ifs with no else, unlike SendEmailForRowEmail. A value
                // other than YES/Y/NO/N stays as given, then fails every == "N" test below, so
                // that run logs as if in "Y" mode. An input of "n" matches through ToUpper and
                // becomes "N".
                if (Email_Show_Limited_Log.ToUpper() == "YES" || Email_Show_Limited_Log.ToUpper() == "Y")
                {
                    Email_Show_Limited_Log = "Y";
                }

                if (Email_Show_Limited_Log.ToUpper() == "NO" || Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Email_Show_Limited_Log = "N";
                }

                // The same rule applies to the config value. If GetConfigValue returns null,
                // ToUpper throws and the error comes back as PelroRioServiceException.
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
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }
                
                // Written on every run, whatever the flag.
                Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);

                // The S method receives the raw Email_Limited_Log argument, not the normalised
                // field.
                if (this.SendEmailUsingEmailSettingUtilityS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, UseEmailBodyByDocgen, EmailBodyByUser, UseEmailSubjectByDocgen, EmailSubject, ens_misc6, ens_misc7, ens_subject, ENS_Email_Body, TOEmailIDByUser, CCEmailIDByUser))
                {
                    Logit.LogInformationMessage("Inside SendEmailUsingEmailSettingS");
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return true;
                }

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                }
                return false;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailToCustomerForReport " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Main routing entry point. After the flags are set, it tries the new-mapping table for
        /// the alert, then the bond event check, then misc4, in that order. The first route that
        /// applies decides the result, and a false from that route is returned without trying the
        /// later ones. The dataTable filled by CheckNewMappingEvents is disposed in the finally
        /// block on every exit, including exceptions.
        /// </summary>
        public bool SendEmailUsingEmailSetting(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string DealSubType, DataType _DataType, ProductType _ProductType, Int64 Entity_ID, string AttachmentFullPath, string ENS_ID, string Ens_Misc1, string ENS_Misc2, string AppUserId, string Email_Limit_Counter, string Email_Limited_Log, bool UseStandardReferanceNo, bool UseEmailQTable, string RFQID, string misc4, string misc5, bool UseEmailBodyByDocgen, string EmailBodyByUser, bool UseEmailSubjectByDocgen, string EmailSubject, string ens_misc6, string ens_misc7, string ens_subject, string ENS_Email_Body, bool TOEmailByUser, string TOEmailID, bool CCEmailByUser, string CCEmailID, bool BCCEmailByUser, string BCCEmailID, string ens_misc8, string ens_misc9, string ens_misc10)
        {
            // Declared outside the try so the finally block can reach it. It stays null unless
            // CheckNewMappingEvents assigns it through ref.
            DataTable dataTable = null;

            try
            {
                InitializeLogger(EmailAlertName, _Deal_No, LoginId);

                Email_Show_Limited_Log = Email_Limited_Log;

                Use_Email_Limit_Counter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_Email_Limit_Counter", 0, "");

                // Same normalisation as SendEmailUsingEmailSettingUtility: YES/Y/NO/N map to Y/N
                // in any case, and any other value is kept unchanged.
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

                Logit.LogInformationMessage("new Client dllV1.10112022");

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }
                
                Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);

                // This local instance uses the current logger, login and normalised flag, and
                // serves only the bond check below.
                SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                // CheckNewMappingEvents looks up the alert together with ens_misc7 and fills
                // dataTable by ref. When it returns true, that table goes to
                // SendEmailUsingNewMapping and neither the bond route nor the misc4 routes run.
                if (this.CheckNewMappingEvents(ref dataTable, EmailAlertName, ens_misc7))
                {
                    Logit.LogInformationMessage("EmailAlertName 1" + EmailAlertName);
                    if (SendEmailUsingNewMapping(dataTable, EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, ENS_Email_Body, ens_subject, ens_misc7, ens_misc6, ens_misc8, ens_misc9, ens_misc10, UseEmailBodyByDocgen, UseEmailSubjectByDocgen))
                    {
                        Logit.LogInformationMessage("Run for : new mapping");
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return true;
                    }

                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return false;
                }
                 // Bond events go to a new SendEmailBond. It receives this instance's logger and
                 // the normalised flags rather than the raw arguments, so its entries land in the
                 // same log file.
                 if (objDB.IsBondEmailEvents(EmailAlertName, _Deal_No, "", _Dealtype.ToString()))
                {
                    Logit.LogInformationMessage("Run for : bond");
                    Logit.LogInformationMessage("bond event : " + EmailAlertName);
                    SendEmailBond _sendEmailBond = new SendEmailBond();

                    // The bond sender's result is returned directly; for a bond event the misc4
                    // routes are never tried, even when this returns false.
                    if (_sendEmailBond.SendEmailUsingEmailSettingBond(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, Logit, Use_Email_Limit_Counter, Email_Show_Limited_Log, ens_misc8, ens_misc9, ens_misc10))
                    {
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return true;
                    }
                    else
                    { 
                          if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return false; 
                    }

                }



                // misc4 must not be null. Reaching this line with a null misc4 throws, and the
                // exception is rethrown as PelroRioServiceException. The comparison ignores case.
                if (misc4.ToUpper() == "CORPACTION" || misc4.ToUpper() == "BONDCOUPONPAYMENTEMAIL")
                {
                    // CORPACTION and BONDCOUPONPAYMENTEMAIL share the per-email sender. It
                    // receives ens_misc6 to ens_misc10 but none of the user's TO/CC/BCC choices.
                    Logit.LogInformationMessage("Run for : old mapping CORPACTIONMAIL and BONDCOUPONPAYMENTEMAIL");

                    Logit.LogInformationMessage("EmailAlertName 2" + EmailAlertName);


                    if (this.SendEmailUsingEmailSettingS_peremail(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, ens_misc6, ens_misc7, ens_misc8, ens_misc9, ens_misc10, UseEmailBodyByDocgen, UseEmailSubjectByDocgen, ens_subject, ENS_Email_Body))
                    {
                        Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return true;
                    }

                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return false;

                }
                else if (misc4.ToUpper() == "CLIENTNOTIFICATION")
                { 
                    // CLIENTNOTIFICATION has its own sender. It receives ens_misc8 and ens_misc6
                    // but not ens_misc7, ens_misc9, ens_misc10 or any user addresses.
                    Logit.LogInformationMessage("Run for : old mapping CLIENTNOTIFICATIONEMAIL");

                    Logit.LogInformationMessage("EmailAlertName 3" + EmailAlertName);

                    if (this.SendEmailUsingEmailSettingS_peremail_ClientNotificationEmail(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, UseEmailBodyByDocgen, UseEmailSubjectByDocgen, ens_subject, ENS_Email_Body, ens_misc8, ens_misc6))
                    {
                        Logit.LogInformationMessage("EmailAlertName " + EmailAlertName);
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return true;
                    }

                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return false;
                }
                else
                {
                    // Any other misc4 value, the empty string included, falls through to
                    // SendEmailUsingEmailSettingS. It is the only sender called here that receives
                    // EmailBodyByUser, EmailSubject and the TO/CC/BCC flags and addresses.
                    Logit.LogInformationMessage("Run for : old mapping SendEmailUsingEmailSettingS");

                    Logit.LogInformationMessage("EmailAlertName 4" + EmailAlertName);

                    if (this.SendEmailUsingEmailSettingS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, DealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, ENS_ID, Ens_Misc1, ENS_Misc2, AppUserId, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, RFQID, misc4, misc5, UseEmailBodyByDocgen, EmailBodyByUser, UseEmailSubjectByDocgen, EmailSubject, ens_misc6, ens_misc7, ens_subject, ENS_Email_Body, TOEmailByUser, TOEmailID, CCEmailByUser, CCEmailID, BCCEmailByUser, BCCEmailID, ens_misc8, ens_misc9, ens_misc10))
                    {
                        Logit.LogInformationMessage("Inside SendEmailUsingEmailSettingS");
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return true;
                    }
                    else
                    {
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("-------------------------Function SendEmailUsingEmailSetting END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                            Logit.LogInformationMessage("***********************************************************************************************************************");
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailToCustomerForReport " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }
        }


        /// <summary>
        /// Entry point for interface emails whose subject and body come from the caller. It resets
        /// dtInsertIntoMonitor, maps both flags to "Y" or "N" (an unknown value becomes "N"), logs
        /// START with the deal type, and returns the result of SendEmailForInterfaceS.
        /// </summary>
        public bool SendEmailForInterface(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string _dealSubType, DataType _DataType, ProductType _ProductType, Int64 Entity_ID, string AttachmentFullPath, string Email_Limit_Counter, string Email_Limited_Log, bool UseStandardReferanceNo, bool UseEmailQTable, string EmailSubject, string EmailBody)
        {
            try
            {
                dtInsertIntoMonitor = new DataTable("Monitor");

                InitializeLogger(EmailAlertName, _Deal_No, LoginId);

                Email_Show_Limited_Log = Email_Limited_Log;

                Use_Email_Limit_Counter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_Email_Limit_Counter", 0, "");

                if (Email_Show_Limited_Log.ToUpper() == "YES" || Email_Show_Limited_Log.ToUpper() == "Y")
                {
                    Email_Show_Limited_Log = "Y";
                }
                else if (Email_Show_Limited_Log.ToUpper() == "NO" || Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Email_Show_Limited_Log = "N";
                }
                else
                {
                    Email_Show_Limited_Log = "N";
                }

                // Here an unknown config value becomes "N", unlike the two-if form in
                // SendEmailUsingEmailSetting, which keeps it as read.
                if (Use_Email_Limit_Counter.ToUpper() == "YES" || Use_Email_Limit_Counter.ToUpper() == "Y")
                {
                    Use_Email_Limit_Counter = "Y";
                }
                else if (Use_Email_Limit_Counter.ToUpper() == "NO" || Use_Email_Limit_Counter.ToUpper() == "N")
                {
                    Use_Email_Limit_Counter = "N";
                }
                else
                {
                    Use_Email_Limit_Counter = "N";
                }

                // Written whatever the flag, and it includes the deal type, unlike the END banners
                // below.
                Logit.LogInformationMessage("****************Function SendEmailForInterface START @ " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + ", " + _Dealtype.ToString() + "****************");

                // The raw Email_Limit_Counter and Email_Limited_Log arguments are passed on, not
                // the normalised fields.
                if (this.SendEmailForInterfaceS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, _dealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, Email_Limit_Counter, Email_Limited_Log, UseStandardReferanceNo, UseEmailQTable, EmailSubject, EmailBody))
                {
                    if (Email_Show_Limited_Log.ToUpper() == "N")
                    {
                        Logit.LogInformationMessage("****************Function SendEmailForInterface END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");
                    }

                    return true;

                }

                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("****************Function SendEmailForInterface END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "," + EmailAlertName + ", " + _Deal_No + "****************");
                }

                return false;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailToCustomerForReport " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Entry point for threshold-check emails. The caller has no way to choose the logging
        /// mode: both flags are set to "Y". UserLogin is passed through to
        /// SendEmailForThresholdCheckS, while the logger still uses the instance's LoginId.
        /// </summary>
        public bool SendEmailForThresholdCheck(string EmailSettingName, string EmailAlertName, string _Deal_No, DealType _Dealtype, string _dealSubType, DataType _DataType, ProductType _ProductType, Int64 Entity_ID, string AttachmentFullPath,  bool UseStandardReferanceNo, bool UseEmailQTable, string Email_Subject, string Email_Body, string UserLogin)
        {
            try
            {
                InitializeLogger(EmailAlertName, _Deal_No, LoginId);
                Email_Show_Limited_Log = "Y";
                Use_Email_Limit_Counter = "Y";
                

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                    Logit.LogInformationMessage("-------------------------Function SendEmailForThresholdCheck START AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("Email service run for " + EmailSettingName + ", " + EmailAlertName + ", " + _Deal_No);
                }

                if (this.SendEmailForThresholdCheckS(EmailSettingName, EmailAlertName, _Deal_No, _Dealtype, _dealSubType, _DataType, _ProductType, Entity_ID, AttachmentFullPath, UseStandardReferanceNo, UseEmailQTable, Email_Subject, Email_Body, UserLogin))
                {

                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("-------------------------Function SendEmailForThresholdCheck END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                        Logit.LogInformationMessage("***********************************************************************************************************************");
                    }
                    return true;
                }

                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("-------------------------Function SendEmailForThresholdCheck END AT " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "----------------------------------");
                    Logit.LogInformationMessage("***********************************************************************************************************************");
                }
                return false;
            }
            catch (Exception ex)
            {
                // Unlike the other entry points, the log prefix here names this method.
                Logit.LogErrorMessage("SendEmailForThresholdCheck " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        #region  private funtion 
        
        /// <summary>
        /// Asks a new SendEmailSetting_DB whether CheckQEmailStatusFlag holds for the deal, QS_ID
        /// and deal type. Any exception is logged and turned into false, so a database error looks
        /// the same as a false answer. Logit must already exist for that catch to run without
        /// throwing.
        /// </summary>
        private bool CheckQEmailStatusFlag(string _Deal_No, string QS_ID,DealType _Dealtype)
        {
            try
            {
                SendEmailSetting_DB objDB = new SendEmailSetting_DB(Logit,LoginId,Email_Show_Limited_Log);
                if (objDB.CheckQEmailStatusFlag(_Deal_No, QS_ID, _Dealtype))
                {
                    return true;
                }
                       
                return false;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckQEmailStatusFlag " + ex.Message);
                return false;
            }
       
        }



        #endregion 

    }
}
