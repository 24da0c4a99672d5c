/*
 * Reads the settings for one interface run from the entity configuration singleton and returns
 * them as one normalised Config_Data object. Get_Config_Data builds most lookup keys by joining
 * the upper-cased product code, and for some keys the upper-cased template code, to a base key
 * name. It queries the store once per key with the home entity ID or with entity 0, and turns a
 * few values into bool or int on the spot. It then hands the filled object to
 * SetDefaultConfigValues, which replaces blanks with defaults and folds yes/no flags to "Y" or
 * "N". Both methods share the logger field, and SetDefaultConfigValues writes to it without a null
 * check, so it needs a logger already set by the constructor or by Get_Config_Data.
 */
using System;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Authentication;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Holds the configuration key names and the logger shared by the reading and defaulting steps;
    /// the logger is its only instance field, and each Get_Config_Data call builds and returns a
    /// fresh Config_Data.
    /// </summary>
    internal class ConfigData
    {
        /// <summary>
        /// Used for begin/end markers, debug lines and error lines; it may start null, is then
        /// filled by the first Get_Config_Data call, and is reused by every later call on this
        /// instance.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Base key names. Most are prefixed at lookup time with the upper-cased product code and
        /// an underscore, and some with product and template code; a few, like this one, are looked
        /// up exactly as written, so renaming a constant changes which stored key is read.
        /// </summary>
        internal const string CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE";
        internal const string CONFIG_MASTER_DATE_FORMAT = "MASTER_DATE_FORMAT";
        internal const string CONFIG_FilegenEnabletimezone = "ENABLETIMEZONE";
        internal const string CONFIG_FilegenCreateOutputDirectory = "FILGEN_CREATE_OUTPUT_DIRECTORY";
        internal const string CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "EXPORT_TRADE_MESSAGE_FROM_FILEGEN";
        internal const string CONFIG_UseTriStateOptionExport = "UseTriStateOptionExport";
        internal const string CONFIG_FileGenDetailsLog = "FileGenDetailsLog";
        internal const string CONFIG_INTERFACE_METHOD = "INTERFACE_METHOD";
        internal const string CONFIG_HEART_BEAT_EXE_INTERVAL = "HEART_BEAT_EXE_INTERVAL";
        internal const string CONFIG_HEART_BEAT_SERVICE_INTERVAL = "HEART_BEAT_SERVICE_INTERVAL";
        internal const string CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "INTERFACE_LOGPATH_FROM_INTMAP";
        internal const string CONFIG_Interface_Export_Event_Based_Message = "Interface_Export_Event_Based_Message";
        internal const string CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "INTERFACE_CHECK_CUT_OFF_TIME_YN";
        internal const string CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = "INTERFACE_GOLIVE_CUTOFF_DATE";
        internal const string CONFIG_TRADING_END_TIME = "TRADING_END_TIME";
        internal const string CONFIG_GENERATE_INTERFACE_BLANK_FILE = "GENERATE_INTERFACE_BLANK_FILE";
        internal const string CONFIG_MIFID_ATTEMPTCOUNT = "MIFID_ATTEMPTCOUNT";
        internal const string CONFIG_MIFID_INTERVALBTWATTEMPT = "MIFID_INTERVALBTWATTEMPT";
        internal const string CONFIG_SEND_EMAIL_ALERT_FROM_INTERFACE = "Send_Email_Alert_From_Interface";
        internal const string CONFIG_Email_Service_Call_From_Interface = "Email_Service_Call_From_Interface";
        internal const string CONFIG_CARRIAGE_RETURN_CHARACTER = "CARRIAGE_RETURN_CHARACTER";
        internal const string CONFIG_Import_Receive_Time_Out_In_Seconds = "Import_Receive_Time_Out_In_Seconds";
        internal const string CONFIG_USE_Message_Expiry = "USE_Message_Expiry";
        internal const string CONFIG_USE_Message_Expiry_In_Seconds = "USE_Message_Expiry_In_Seconds";
        internal const string CONFIG_USE_MQ_Static_Connection_Pool = "USE_MQ_Static_Connection_Pool";
        internal const string CONFIG_SFTP_Batch_Log_File_Path = "SFTP_Batch_Log_File_Path";
        internal const string CONFIG_SFTP_Archive_File_Path = "SFTP_Batch_Archive_Path";
        internal const string CONFIG_SFTP_ClientExePAth = "SFTP_ClientExePAth";
        internal const string CONFIG_SFTP_Template_File_Path = "SFTP_Template_File_Path";
        internal const string CONFIG_UseProductWiseStoredProcedure = "UseProductWiseStoredProcedure";
        internal const string CONFIG_Use_Option_DealNo_In_STP_TargetFileName = "USE_OPTION_DEALNO_IN_STP_TARGETFILENAME";
        /// <summary>
        /// This group is read without any product prefix and fills fields separate from the
        /// product-prefixed MIFID attempt and interval keys above, so the two pairs can hold
        /// different values.
        /// </summary>
        internal const string MIFID_AttemptCount = "EQC_MIFID_AttemptCount";
        internal const string CONFIG_MIFID_IntervalBtwAttempt = "EQC_MIFID_IntervalBtwAttempt";
        internal const string MIFID_FromEmailID = "EQC_MIFID_FromEmailID";
        internal const string MIFID_ToEmailID = "EQC_MIFID_ToEmailID";
        internal const string MIFID_CCEmailID = "EQC_MIFID_CCEmailID";
        internal const string MIFID_EmailSubject = "EQC_MIFID_EmailSubject";
        internal const string MIFID_EmailBody = "EQC_MIFID_EmailBody";
        internal const string Show_WebMethodCredentials = "EQC_Show_WebMethodCredentials";
        internal const string CONFIG_NoOfRetryAttemptForFileGen = "NoOfRetryAttemptForFileGen";
        internal const string CONFIG_TimeLangBetweenRetryAttempt = "TimeLangBetweenRetryAttemptForFileGen";
        /// <summary>
        /// Format template in which {0} is replaced by the template code, so template "T1" gives
        /// the key "Use_T1_ProcessExternalAPIResponse".
        /// </summary>
        internal const string CONFIG_UseProcessExternalAPIResponse = "Use_{0}_ProcessExternalAPIResponse";
        /// <summary>
        /// Recognised spellings for the line-ending setting; SetDefaultConfigValues compares the
        /// upper-cased configured value against these and replaces it with the matching control
        /// characters.
        /// </summary>
        internal const string FGM_CHAR13CHAR10 = "CHAR13CHAR10";
        internal const string FGM_CR = "CR";
        internal const string FGM_LF = "LF";
        internal const string FGM_CRLF = "CRLF";
        internal const string FGM_NEWLINE = "NEWLINE";
        internal const char LF = '\n';
        internal const string CONFIG_SCTRSCRequestProducts = "SCTRSCRequestProducts";
        internal const string CONFIG_SCTRSCRequestDefaultInterval = "SCTRSCRequestDefaultInterval";
        internal const string CONFIG_SCTRSCRequestRetryInterval = "SCTRSCRequestRetryInterval";
        internal const string CONFIG_SCTRSCRequestRetryCount = "SCTRSCRequestRetryCount";
        /// <summary>
        /// Contains a {0} placeholder, so it has to go through string.Format before it can serve as
        /// a lookup key.
        /// </summary>
        internal const string CONFIG_CertificateFilePath = "CertificateFilePath{0}";      
        internal const string CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID = "USE_PELRORIO_LOGIC_TO_GENERATE_CONTROL_ID_FOR_NEW_TRADE_MIFID";

        /// <summary>
        /// Accepts a possibly null logger; Get_Config_Data replaces a null one with an event-driven
        /// logger built from its parameters.
        /// </summary>
        public ConfigData(Logger log)
        {
            oLogger = log;
        }

        /// <summary>
        /// Returns a new Config_Data for the product, template and home entity in the given
        /// parameters. Any exception outside the retry-settings block is logged and rethrown, so a
        /// caller gets either an object or an exception, never null.
        /// </summary>
        public Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams)
        {
            Config_Data oRetData = null;
            // Created only to serialise the finished object for the optional detail log near the
            // end.
            CommonMethod oCommon = new CommonMethod();
            FinIQSTPLogger oFinIQSTPLogger = new FinIQSTPLogger();
            try
            {
                // The new logger is built from product, interface type, template, app UID and
                // interface method so that its output belongs to this run; it is stored in the
                // field, so later calls reuse it even when they pass other parameters.
                if (oLogger == null)
                {
                    oLogger = oFinIQSTPLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, "", I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                }
                // Paired with WriteMethodEndDebugSymbol in the finally block, so the end marker is
                // written on success and on failure alike.
                oLogger.WriteMethodBeginDebugSymbol();
                oRetData = new Config_Data();
                // The time-zone flag is read under its bare key with "DOCGEN" as the third
                // argument, unlike the product-prefixed keys below; Convert.ToString gives the raw
                // string that SetDefaultConfigValues later folds to "Y" or "N".
                oRetData.CONFIG_ENABLETIMEZONE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_FilegenEnabletimezone, I_InterfaceParams.Home_Entity_ID, "DOCGEN"));
                // Key example: Product_Code "eqc" is upper-cased, giving
                // "EQC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN", so the product part of the key is upper
                // case whatever case the caller passes.
                oRetData.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_FILEGENDETAILSLOG = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_FileGenDetailsLog, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_INTERFACE_METHOD = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_INTERFACE_METHOD, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_MASTER_DATE_FORMAT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_MASTER_DATE_FORMAT, I_InterfaceParams.Home_Entity_ID, ""));
                // Read without a product prefix, so one value applies to every product for the
                // entity.
                oRetData.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_USETRISTATEOPTIONEXPORT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_UseTriStateOptionExport, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_HEART_BEAT_EXE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_HEART_BEAT_EXE_INTERVAL, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_HEART_BEAT_SERVICE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_HEART_BEAT_SERVICE_INTERVAL, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_INTERFACE_LOGPATH_FROM_INTMAP, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_Interface_Export_Event_Based_Message = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_Interface_Export_Event_Based_Message, I_InterfaceParams.Home_Entity_ID, ""));
                // Key built from product and template, so "EQC" and "tpl1" give
                // "EQC_TPL1_INTERFACE_CHECK_CUT_OFF_TIME_YN"; no product-only entry is consulted
                // as a fallback.
                oRetData.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE, I_InterfaceParams.Home_Entity_ID, ""));
                // Trading end time is also per product and template; a blank entry later becomes
                // "17:30".
                oRetData.CONFIG_TRADING_END_TIME = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_TRADING_END_TIME, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_GENERATE_INTERFACE_BLANK_FILE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_GENERATE_INTERFACE_BLANK_FILE, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_MIFID_AttemptCount = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_MIFID_ATTEMPTCOUNT, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_MIFID_IntervalBtwAttempt = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_MIFID_INTERVALBTWATTEMPT, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.CONFIG_Send_Email_Alert_From_Interface = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_SEND_EMAIL_ALERT_FROM_INTERFACE, I_InterfaceParams.Home_Entity_ID, ""));
                // The email service flag uses the product-and-template key, while the email alert
                // flag above uses the product key only.
                oRetData.CONFIG_Email_Service_Call_From_Interface = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_Email_Service_Call_From_Interface, I_InterfaceParams.Home_Entity_ID, ""));
                // This key carries a leading "USE_" before the product, so "EQC" gives
                // "USE_EQC_Import_Receive_Time_Out_In_Seconds", the name written in the log line
                // below.
                oRetData.CONFIG_Import_Receive_Time_Out_In_Seconds = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_" + I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_Import_Receive_Time_Out_In_Seconds, I_InterfaceParams.Home_Entity_ID, ""));
                // The expiry flag and period are read without a prefix, so they apply to all
                // products of the entity.
                oRetData.Config_USE_Message_Expiry = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_USE_Message_Expiry, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.Config_USE_Message_Expiry_In_Seconds = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_USE_Message_Expiry_In_Seconds, I_InterfaceParams.Home_Entity_ID, ""));
                // The line-ending token is specific to product and template, so two templates of
                // one product can use different line endings; SetDefaultConfigValues later turns
                // the token into characters.
                oRetData.CONFIG_CARRIAGE_RETURN_CHARACTER = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_CARRIAGE_RETURN_CHARACTER, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.Config_USE_MQ_Static_Connection_Pool = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_USE_MQ_Static_Connection_Pool, I_InterfaceParams.Home_Entity_ID, ""));

                // Logs the raw value before defaults are applied, so an empty entry shows here as
                // blank even though SetDefaultConfigValues later sets it to "120".
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "USE_" + I_InterfaceParams.Product_Code.ToString() + "_Import_Receive_Time_Out_In_Seconds  : " + oRetData.CONFIG_Import_Receive_Time_Out_In_Seconds);

                // The SFTP paths are looked up with entity ID 0 instead of the home entity ID, so
                // the caller's entity does not affect them; SetDefaultConfigValues gives them no
                // defaults, so an absent entry reaches callers as whatever Convert.ToString
                // produced.
                oRetData.Config_SFTP_Batch_Log_File_Path = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SFTP_Batch_Log_File_Path, 0, ""));
                oRetData.Config_SFTP_Archive_File_Path = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SFTP_Archive_File_Path, 0, ""));
                oRetData.Config_SFTP_Template_File_Path = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SFTP_Template_File_Path, 0, ""));
                oRetData.Config_SFTP_ClientExePAth = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SFTP_ClientExePAth, 0, ""));
                // Parsed to a bool here instead of in SetDefaultConfigValues: the value is trimmed
                // and upper-cased, so "yes", " Y " or "YES" give true and anything else, including
                // blank, gives false.
                string strConfigVal = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_UseProductWiseStoredProcedure, I_InterfaceParams.Home_Entity_ID, ""));
                if (strConfigVal.Trim().ToUpper() == "YES" || strConfigVal.Trim().ToUpper() == "Y")
                {
                    oRetData.Config_UseProductWiseStoredProcedure = true;
                }
                else
                {
                    oRetData.Config_UseProductWiseStoredProcedure = false;
                }

                strConfigVal = "";
                string strConfigVal_CONFIG_NoOfRetryAttemptForFileGen = string.Empty;
                string strConfigVal_CONFIG_TimeLangBetweenRetryAttempt = string.Empty;

                // A separate try block, so a bad retry entry does not fail the whole read: any
                // exception inside it resets both retry settings to their defaults and is only
                // logged.
                try //Handling For empty or null
                {
                    // Read with entity 0 and the "STP" argument; a blank or whitespace-only value
                    // takes the default of 3 attempts instead of going through Convert.ToInt32,
                    // which throws on whitespace.
                    strConfigVal_CONFIG_NoOfRetryAttemptForFileGen = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_NoOfRetryAttemptForFileGen, 0, "STP"));

                    if (!string.IsNullOrWhiteSpace(strConfigVal_CONFIG_NoOfRetryAttemptForFileGen))
                    {
                        // Convert.ToInt32 throws on text such as "3x" and on a number beyond the
                        // int range, and the catch below turns either case into the defaults.
                        oRetData.CONFIG_NoOfRetryAttemptForFileGen = Convert.ToInt32(strConfigVal_CONFIG_NoOfRetryAttemptForFileGen);
                    }
                    else
                    {
                        oRetData.CONFIG_NoOfRetryAttemptForFileGen = 3;
                    }

                    // Same pattern for the wait between retries, with 1000 as the blank default.
                    strConfigVal_CONFIG_TimeLangBetweenRetryAttempt = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_TimeLangBetweenRetryAttempt, 0, "STP"));

                    if (!string.IsNullOrWhiteSpace(strConfigVal_CONFIG_TimeLangBetweenRetryAttempt))
                    {
                        oRetData.CONFIG_TimeLangBetweenRetryAttempt = Convert.ToInt32(strConfigVal_CONFIG_TimeLangBetweenRetryAttempt);
                    }
                    else
                    {
                        oRetData.CONFIG_TimeLangBetweenRetryAttempt = 1000;
                    }
                }
                catch (Exception ex)
                {
                    // Both values are reset together even when only one failed. With entries "5"
                    // and "abc", the attempt count is first set to 5, then the FormatException
                    // from "abc" lands here, the attempt count becomes 3 again and the wait
                    // becomes 1000.
                    oRetData.CONFIG_NoOfRetryAttemptForFileGen = 3;
                    oRetData.CONFIG_TimeLangBetweenRetryAttempt = 1000;
                    oLogger.LogErrorMessage("Error while reading config NoOfRetryAttemptForFileGen/TimeLangBetweenRetryAttempt value  : " + ex.ToString());
                }

                // The key of this bool flag depends on the template code through the {0}
                // placeholder; it is read with the home entity and "STP" and gets no default in
                // SetDefaultConfigValues, so a missing entry yields whatever GetBoolConfigValue
                // returns.
                oRetData.CONFIG_UseProcessExternalAPIResponse = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue(string.Format(CONFIG_UseProcessExternalAPIResponse, I_InterfaceParams.Template_Code), I_InterfaceParams.Home_Entity_ID, "STP");

                // The four SCTRSC settings are logged raw here and logged again after defaults in
                // SetDefaultConfigValues, so with debug logging on, a blank entry appears once
                // empty and once with its default.
                oRetData.Config_SCTRSCRequestProducts = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SCTRSCRequestProducts, I_InterfaceParams.Home_Entity_ID, ""));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestProducts: " + oRetData.Config_SCTRSCRequestProducts);

                oRetData.Config_SCTRSCRequestDefaultInterval = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SCTRSCRequestDefaultInterval, I_InterfaceParams.Home_Entity_ID, ""));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestDefaultInterval: " + oRetData.Config_SCTRSCRequestDefaultInterval);

                oRetData.Config_SCTRSCRequestRetryInterval = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SCTRSCRequestRetryInterval, I_InterfaceParams.Home_Entity_ID, ""));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestRetryInterval: " + oRetData.Config_SCTRSCRequestRetryInterval);

                oRetData.Config_SCTRSCRequestRetryCount = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SCTRSCRequestRetryCount, I_InterfaceParams.Home_Entity_ID, ""));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestRetryCount: " + oRetData.Config_SCTRSCRequestRetryCount);

                // Both bool flags below use unprefixed keys with the home entity and "STP", and
                // like the external-API flag they get no defaults afterwards.
                oRetData.CONFIG_Use_Option_DealNo_In_STP_TargetFileName = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue(CONFIG_Use_Option_DealNo_In_STP_TargetFileName, I_InterfaceParams.Home_Entity_ID, "STP");

                oRetData.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue(CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID, I_InterfaceParams.Home_Entity_ID, "STP");

                // Unprefixed MIFID settings; SetDefaultConfigValues turns blanks into "3", "15" or
                // empty text, and a blank Show_WebMethodCredentials into "YES".
                oRetData.MIFID_AttemptCount = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_AttemptCount, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.MIFID_FromEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_FromEmailID, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.MIFID_ToEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_ToEmailID, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.MIFID_CCEmailID = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_CCEmailID, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.MIFID_EmailSubject = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_EmailSubject, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.MIFID_EmailBody = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(MIFID_EmailBody, I_InterfaceParams.Home_Entity_ID, ""));
                oRetData.Show_WebMethodCredentials = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(Show_WebMethodCredentials, I_InterfaceParams.Home_Entity_ID, ""));

                oRetData.MIFID_IntervalBtwAttempt = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_MIFID_IntervalBtwAttempt, I_InterfaceParams.Home_Entity_ID, ""));

                // Has to run after every raw read above and before the detail-log check below,
                // because that check expects CONFIG_FILEGENDETAILSLOG already folded to "Y" or
                // "N". Errors inside it are logged there and not rethrown, so a failure part way
                // leaves the later fields in raw form and this method still returns.
                SetDefaultConfigValues(ref oRetData);

                if (!string.IsNullOrWhiteSpace(oRetData.CONFIG_FILEGENDETAILSLOG))
                {
                    // After normalisation only "Y" passes; the whole object is then serialised
                    // through SoapMessageLog and written to the debug log, every field included.
                    if (oRetData.CONFIG_FILEGENDETAILSLOG.ToUpper().Trim() == "YES" || oRetData.CONFIG_FILEGENDETAILSLOG.ToUpper().Trim() == "Y")
                    {
                        oLogger.LogDebugMessage(oCommon.SoapMessageLog(oRetData, typeof(Config_Data)));
                    }
                }
                return oRetData;
            }
            catch (Exception ex)
            {
                // The logger can still be null here if the failure happened before or during its
                // creation, hence the check.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while executing Get_Config_Data method " + ex.ToString());
                }
                throw ex;
            }
            finally
            {
                // Only drops local references; nothing here is disposed.
                if (oCommon != null)
                {
                    oCommon = null;
                }
                oFinIQSTPLogger = null;
                // Writes the end marker that matches the begin marker, on both the success path
                // and the rethrow path.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Normalises a freshly read Config_Data in place: blank flags become "N" (or "Y" for the
        /// log-path flag), "YES" or "Y" in any letter case becomes "Y", and every other value
        /// becomes "N"; blank numeric or text settings get fixed string defaults. Numbers that are
        /// present are not checked, so "abc" for an interval passes through unchanged. Unlike the
        /// product-wise procedure flag, these comparisons do not trim, so "Y " becomes "N".
        /// </summary>
        internal void SetDefaultConfigValues(ref Config_Data I_Config_Data)
        {
            try
            {
                // A blank date format becomes "dd-MMM-yyyy", a two-digit day, three-letter month
                // and four-digit year joined by hyphens.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MASTER_DATE_FORMAT))
                {
                    I_Config_Data.CONFIG_MASTER_DATE_FORMAT = "dd-MMM-yyyy";
                }

                #region Convert CARRIAGE_RETURN_CHARACTER

                // Replaces the configured token with real control characters, matching regardless
                // of case, so "crlf" matches. If the value is null, ToUpper throws, the catch at
                // the end logs it, and every default after this point is skipped.
                switch (I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER.ToUpper())
                {
                    // CHAR13CHAR10, CRLF and NEWLINE each yield carriage return plus line feed; CR
                    // and LF yield one character each.
                    case FGM_CHAR13CHAR10:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = "\r\n".ToString();
                        break;
                    case FGM_CR:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = "\r".ToString();
                        break;
                    case FGM_LF:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = "\n".ToString();
                        break;
                    case FGM_CRLF:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = "\r\n".ToString();
                        break;
                    case FGM_NEWLINE:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = "\r\n".ToString();
                        break;
                    // Any other value, including an empty string, is replaced by the token text
                    // held in FGM_NEWLINE, not by the characters that the NEWLINE case produces.
                    default:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = FGM_NEWLINE;
                        break;
                }

                #endregion

                #region CONFIG_INTERFACE_LOGPATH_FROM_INTMAP

                // Only this flag defaults to "Y" when blank; any other value that is not a yes
                // still becomes "N".
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP))
                {
                    I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "Y";
                }
                else if (I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "YES" || I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "N";
                }

                #endregion

                #region CONFIG_Interface_Export_Event_Based_Message

                // Same fold as the flags below: a blank or any value that is not a yes gives "N",
                // and "yes" or "y" in any case gives "Y".
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Interface_Export_Event_Based_Message))
                {
                    I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "N";
                }
                else if (I_Config_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "YES" || I_Config_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "N";
                }

                #endregion

                #region CONFIG_UseTriStateOptionExport

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT))
                {
                    I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "N";
                }
                else if (I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "YES" || I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "N";
                }

                #endregion

                #region CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE))
                {
                    I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "N";
                }
                else if (I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "YES" || I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "N";
                }

                #endregion

                #region CONFIG_FilegenEnabletimezone

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_ENABLETIMEZONE))
                {
                    I_Config_Data.CONFIG_ENABLETIMEZONE = "N";
                }
                else if (I_Config_Data.CONFIG_ENABLETIMEZONE.ToUpper() == "YES" || I_Config_Data.CONFIG_ENABLETIMEZONE.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_ENABLETIMEZONE = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_ENABLETIMEZONE = "N";
                }

                #endregion

                #region CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN))
                {
                    I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "N";
                }
                else if (I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == "YES" || I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "N";
                }

                #endregion

                #region CONFIG_FileGenDetailsLog

                // Blank, null or whitespace gives "N"; this value decides whether Get_Config_Data
                // dumps the whole object to the debug log.
                if (string.IsNullOrEmpty(I_Config_Data.CONFIG_FILEGENDETAILSLOG) && string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_FILEGENDETAILSLOG))
                {
                    I_Config_Data.CONFIG_FILEGENDETAILSLOG = "N";
                }
                else if (I_Config_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "YES" || I_Config_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_FILEGENDETAILSLOG = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_FILEGENDETAILSLOG = "N";
                }

                #endregion

                #region CONFIG_INTERFACE_METHOD

                // Maps the configured word to a CommonMethod constant; blank, "DEFAULT" and any
                // unrecognised word all give FGM_DEFAULT, so a misspelt method produces the
                // default mode and nothing is logged.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_METHOD))
                {
                    I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_DEFAULT;
                }
                else
                {
                    // Matching ignores case, so "event_driven" matches, but the value is not
                    // trimmed.
                    switch (I_Config_Data.CONFIG_INTERFACE_METHOD.ToUpper())
                    {
                        case "HEART_BEAT":
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_HEART_BEAT;
                            break;
                        case "SQL_DEPENDENCY":
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_SQL_DEPENDENCY;
                            break;
                        case "EVENT_DRIVEN":
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_EVENT_DRIVEN;
                            break;
                        case "QUEUE_TABLE":
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_QUEUE_TABLE;
                            break;
                        case "DEFAULT":
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_DEFAULT;
                            break;
                        default:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = CommonMethod.FGM_DEFAULT;
                            break;
                    }
                }

                #endregion

                #region CONFIG_HEART_BEAT_EXE_INTERVAL

                // Heartbeat intervals stay strings; a blank becomes "300" here and "120" for the
                // service interval below.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_HEART_BEAT_EXE_INTERVAL))
                {
                    I_Config_Data.CONFIG_HEART_BEAT_EXE_INTERVAL = "300";
                }

                #endregion

                #region CONFIG_HEART_BEAT_SERVICE_INTERVAL

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_HEART_BEAT_SERVICE_INTERVAL))
                {
                    I_Config_Data.CONFIG_HEART_BEAT_SERVICE_INTERVAL = "120";
                }

                #endregion

                #region CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN))
                {
                    I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "N";
                }
                else if (I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN.ToUpper() == "YES" || I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "N";
                }
                #endregion

                #region CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE

                // A whitespace-only cut-off date is reduced to an empty string; no default date is
                // chosen.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE))
                {
                    I_Config_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = "";
                }
                #endregion

                #region CONFIG_TRADING_END_TIME

                // A blank trading end time becomes "17:30"; a value that is present is kept
                // without validation.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_TRADING_END_TIME))
                {
                    I_Config_Data.CONFIG_TRADING_END_TIME = "17:30";
                }
                #endregion

                #region CONFIG_GENERATE_INTERFACE_BLANK_FILE

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE))
                {
                    I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "N";
                }
                else if (I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "YES" || I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "N";
                }

                #endregion

                #region CONFIG_MIFID_AttemptCount 

                // Product-prefixed MIFID retry settings: a blank attempt count gives "3" and a
                // blank interval gives "15", the same defaults as the unprefixed pair further
                // down.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MIFID_AttemptCount))
                {
                    I_Config_Data.CONFIG_MIFID_AttemptCount = "3";                    
                }
                #endregion
                
                #region CONFIG_MIFID_IntervalBtwAttempt 
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MIFID_IntervalBtwAttempt))
                {
                    I_Config_Data.CONFIG_MIFID_IntervalBtwAttempt = "15";
                }
                #endregion

                #region CONFIG_Send_Email_Alert_From_Interface

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Send_Email_Alert_From_Interface))
                {
                    I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "N";
                }
                else if (I_Config_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper() == "YES" || I_Config_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "N";
                }

                #endregion

                #region CONFIG_Email_Service_Call_From_Interface

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Email_Service_Call_From_Interface))
                {
                    I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "N";
                }
                else if (I_Config_Data.CONFIG_Email_Service_Call_From_Interface.ToUpper() == "YES" || I_Config_Data.CONFIG_Email_Service_Call_From_Interface.ToUpper() == "Y")
                {
                    I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "Y";
                }
                else
                {
                    I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "N";
                }

                #endregion

                #region CONFIG_Import_Receive_Time_Out_In_Seconds

                // A blank import receive timeout becomes "120"; the raw value was already logged
                // before this default was applied.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Import_Receive_Time_Out_In_Seconds))
                {
                    I_Config_Data.CONFIG_Import_Receive_Time_Out_In_Seconds = "120"; //In Sec.
                }

                #endregion

                #region Config_USE_Message_Expiry

                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_USE_Message_Expiry))
                {
                    I_Config_Data.Config_USE_Message_Expiry = "N";
                }
                else if (I_Config_Data.Config_USE_Message_Expiry.ToUpper() == "YES" || I_Config_Data.Config_USE_Message_Expiry.ToUpper() == "Y")
                {
                    I_Config_Data.Config_USE_Message_Expiry = "Y";
                }
                else
                {
                    I_Config_Data.Config_USE_Message_Expiry = "N";
                }

                #endregion

                #region Config_USE_Message_Expiry_In_Seconds
                // A blank expiry period becomes "0", and since the expiry flag also defaults to
                // "N", both stay off or zero unless configured.
                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_USE_Message_Expiry_In_Seconds))
                {
                    I_Config_Data.Config_USE_Message_Expiry_In_Seconds = "0"; //In Sec.
                }

                #endregion

                #region Config_USE_MQ_Static_Connection_Pool

                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_USE_MQ_Static_Connection_Pool))
                {
                    I_Config_Data.Config_USE_MQ_Static_Connection_Pool = "N";
                }
                else if (I_Config_Data.Config_USE_MQ_Static_Connection_Pool.ToUpper() == "YES" || I_Config_Data.Config_USE_MQ_Static_Connection_Pool.ToUpper() == "Y")
                {
                    I_Config_Data.Config_USE_MQ_Static_Connection_Pool = "Y";
                }
                else
                {
                    I_Config_Data.Config_USE_MQ_Static_Connection_Pool = "N";
                }

                #endregion

                // For the SCTRSC product list, whitespace only is reduced to empty; the three
                // numeric SCTRSC settings default to "5", "5" and "3", and each final value is
                // logged.
                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_SCTRSCRequestProducts))
                {
                    I_Config_Data.Config_SCTRSCRequestProducts = "";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestProducts: " + I_Config_Data.Config_SCTRSCRequestProducts);

                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_SCTRSCRequestDefaultInterval))
                {
                    I_Config_Data.Config_SCTRSCRequestDefaultInterval = "5";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestDefaultInterval: " + I_Config_Data.Config_SCTRSCRequestDefaultInterval);

                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_SCTRSCRequestRetryInterval))
                {
                    I_Config_Data.Config_SCTRSCRequestRetryInterval = "5";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestRetryInterval: " + I_Config_Data.Config_SCTRSCRequestRetryInterval);

                if (string.IsNullOrWhiteSpace(I_Config_Data.Config_SCTRSCRequestRetryCount))
                {
                    I_Config_Data.Config_SCTRSCRequestRetryCount = "3";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Config_SCTRSCRequestRetryCount: " + I_Config_Data.Config_SCTRSCRequestRetryCount);

                // Unprefixed MIFID settings: the attempt count defaults to "3", while the email
                // fields only have whitespace-only values reduced to empty, so a blank address
                // stays blank.
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_AttemptCount))
                {
                    I_Config_Data.MIFID_AttemptCount = "3";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_FromEmailID))
                {
                    I_Config_Data.MIFID_FromEmailID = "";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_ToEmailID))
                {
                    I_Config_Data.MIFID_ToEmailID = "";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_CCEmailID))
                {
                    I_Config_Data.MIFID_CCEmailID = "";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_EmailSubject))
                {
                    I_Config_Data.MIFID_EmailSubject = "";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_EmailBody))
                {
                    I_Config_Data.MIFID_EmailBody = "";
                }

                // Defaults to "YES" rather than the folded "Y" used by the flags above, and values
                // that are present are kept as written, so readers of this field see the raw
                // spelling.
                if (string.IsNullOrWhiteSpace(I_Config_Data.Show_WebMethodCredentials))
                {
                    I_Config_Data.Show_WebMethodCredentials = "YES";
                }

                // Second interval default of "15", this one for the unprefixed key read last in
                // Get_Config_Data.
                if (string.IsNullOrWhiteSpace(I_Config_Data.MIFID_IntervalBtwAttempt))
                {
                    I_Config_Data.MIFID_IntervalBtwAttempt = "15";
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so Get_Config_Data can still return its object;
                // any defaults after the failing step stay unapplied.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while   SetDefaultConfigValues " + ex.ToString());
            }
        }
    }
}
