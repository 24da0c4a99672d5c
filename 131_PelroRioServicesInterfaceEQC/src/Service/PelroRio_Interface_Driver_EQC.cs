/*
 * Generates interface files for deals from template files. Mapping rows read from the database
 * become INTMAP_Settings, each carrying its template text and a table of the bracketed tags found
 * in it, and per-entity settings are normalised into Config_Data. FileGenService then takes each
 * product code in turn. It selects pending deals, fills each tag with a database or computed
 * value, writes the output file, records it in a file-monitor table and may pass it to an export
 * channel. Most steps share instance fields such as oLogger, oDBHelper, oIntMap_Settings,
 * dtTags_Info, STP_Deal_No and TargetFileName. InitializeClassObject must run before any logging
 * or database call, and InitializeDealsVariable resets per-deal state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PelroRio.Services.Interface_EQC.DataContracts;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.Service;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.INTMap;
using Microsoft.VisualBasic;
using PelroRio.Services.Configuration;
using PelroRio.SVCLib.Core.Util;
using System.Threading.Tasks;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.DB;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.Interface_EQC.Service
{
    /// <summary>
    /// PelroRio File Generate Monitor main service class.
    /// </summary>
    public class PelroRio_Interface_Driver_EQC : IPelroRio_Interface_Driver_EQC
    {
        #region Local Variable Declarations

        #region Directory Based
        /// <summary>
        /// Heart-beat key and logger name for a run. FileGenService builds it from the product
        /// codes with ':' turned into '_', then '_' and the upper-cased template code, so "AB:CD"
        /// with "spot" gives "AB_CD_SPOT".
        /// </summary>
        string oInterface_Name = string.Empty;
        #endregion
        #region File Based
        /// <summary>
        /// Full path of the output file being written. InitializeDealsVariable keeps it between
        /// deals when the generation type is "Y", which is how every deal of a bulk run lands in
        /// one file; in per-deal mode it is cleared and rebuilt for each deal.
        /// </summary>
        string TargetFileName = string.Empty;
        string TargetExportFileDir = string.Empty;
        /// <summary>
        /// Text last produced by ReplaceTags for the current deal. The e-mail and FTP exporters
        /// receive it, and Fill_FXC_File_Monitor stores it when the save-message setting is "Y".
        /// </summary>
        string TargetFileContent = string.Empty;
        string CommonLogFile = string.Empty;
        #endregion
        #region Generic
        /// <summary>
        /// Replaced by every InitializeClassObject call, so the log file in use depends on
        /// whichever product code, mapping log path or entity lookup ran last.
        /// Get_Deals_For_Message_Generation sets it to null when it ends.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Settings for the run. Values coming from Get_Config_Data have already passed through
        /// SetDefaultConfigValues, so the Y/N comparisons across the class see "Y" or "N".
        /// </summary>
        private Config_Data oConfig_Data = null;
        #endregion

        #region Doc Gen
        public string docgenTag { get; set; }
        /// <summary>
        /// Database gateway, rebuilt together with oLogger in InitializeClassObject so that it
        /// writes to the same log.
        /// </summary>
        private DB_Common_Function oDBHelper = null;
        #endregion


        /// <summary>
        /// INTERNAL is the log-format argument used when the configured logger cannot be built.
        /// </summary>
        const string INTERNAL = "INTERNAL";
        const string EXTERNAL = "EXTERNAL";
        const string INTERNAL_B2B = "INTERNAL_B2B";
        const string EXTERNAL_B2B = "EXTERNAL_B2B";
        const string OPTIONS = "OPTIONS";
        const string HB_File = "HB";
        const string Manual_Export = "MANUAL";
        /// <summary>
        /// Custom number format used by GetFormattedIntegerPart. The commas between digit
        /// placeholders switch on group separators, so under a culture grouping by three 1234567
        /// becomes "1,234,567".
        /// </summary>
        const string FileGenNumberFormat = "###,###,####,###";
        const string CcyInfoFunctionName = "DCGFUN_CURRENCY_INFO";

        #region File Status Constants
        /// <summary>
        /// Action names passed to the file-monitor database calls: FILEGENERATED for the first
        /// insert, FILEEXPORT after a successful export, and TRI-STATE for the FIM_Misc3 marker
        /// updates.
        /// </summary>
        public const string CONST_FILEGENERATED = "FILEGENERATED";
        public const string CONST_FILEEXPORT = "FILEEXPORT";
        public const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";
        public const string CONST_TRI_STATE = "TRI-STATE";
        public const string CONST_DELETE = "DELETE";
        public const string CONST_SEQUENCE_NO = "MESSAGE_FILE_GENERATION_SEQUENCE_NO";
        #endregion

        #region Config Constants
        /// <summary>
        /// Base names of entity settings. Get_Config_Data mostly looks them up with the upper-cased
        /// product code in front, and for some also the template code, so these constants are only
        /// the suffix of the real key.
        /// </summary>
        const string CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE";
        const string CONFIG_MASTER_DATE_FORMAT = "MASTER_DATE_FORMAT";
        const string CONFIG_FilegenEnabletimezone = "ENABLETIMEZONE";
        const string CONFIG_FilegenCreateOutputDirectory = "FILGEN_CREATE_OUTPUT_DIRECTORY";
        const string CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "EXPORT_TRADE_MESSAGE_FROM_FILEGEN";
        const string CONFIG_UseTriStateOptionExport = "UseTriStateOptionExport";
        const string CONFIG_FileGenDetailsLog = "FileGenDetailsLog";
        const string CONFIG_INTERFACE_METHOD = "INTERFACE_METHOD";
        const string CONFIG_HEART_BEAT_EXE_INTERVAL = "HEART_BEAT_EXE_INTERVAL";
        const string CONFIG_HEART_BEAT_SERVICE_INTERVAL = "HEART_BEAT_SERVICE_INTERVAL";
        const string CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "INTERFACE_LOGPATH_FROM_INTMAP";
        const string CONFIG_Interface_Export_Event_Based_Message = "Interface_Export_Event_Based_Message";
        const string CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "INTERFACE_CHECK_CUT_OFF_TIME_YN";
        const string CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = "INTERFACE_GOLIVE_CUTOFF_DATE";
        const string CONFIG_TRADING_END_TIME = "TRADING_END_TIME";
        const string CONFIG_GENERATE_INTERFACE_BLANK_FILE = "GENERATE_INTERFACE_BLANK_FILE";
        const string CONFIG_MIFID_ATTEMPTCOUNT = "MIFID_ATTEMPTCOUNT";
        const string CONFIG_MIFID_INTERVALBTWATTEMPT = "MIFID_INTERVALBTWATTEMPT";
        const string CONFIG_SEND_EMAIL_ALERT_FROM_INTERFACE = "Send_Email_Alert_From_Interface";
        const string CONFIG_Email_Service_Call_From_Interface = "Email_Service_Call_From_Interface";
        const string CONFIG_CARRIAGE_RETURN_CHARACTER = "CARRIAGE_RETURN_CHARACTER";
        const int BinaryStopedInterval = 60;
        /// <summary>
        /// Matches an opening '[', any run of characters other than ']', and the closing ']'.
        /// Template text "No [DEAL_NO] at [IF:A_B:E:1:Y:N]" yields the two bracketed pieces as
        /// separate tags, and a ']' inside a tag ends it early.
        /// </summary>
        const string RegularExpressionPattern = @"\[[^\]]*\]";
        #endregion
        #region INTERFACE_METHOD Legend
        /// <summary>
        /// Values CONFIG_INTERFACE_METHOD can hold after SetDefaultConfigValues; any other text
        /// becomes DEFAULT. HEART_BEAT changes how FileGenService loops, while EVENT_DRIVEN is also
        /// compared against the request's own Interface_Method.
        /// </summary>
        const string FGM_HEART_BEAT = "HEART_BEAT";
        const string FGM_SQL_DEPENDENCY = "SQL_DEPENDENCY";
        const string FGM_EVENT_DRIVEN = "EVENT_DRIVEN";
        const string FGM_QUEUE_TABLE = "QUEUE_TABLE";
        const string FGM_DEFAULT = "DEFAULT";
        #endregion
        #region "CARRIAGE_RETURN_CHARACTER Legend"

        /// <summary>
        /// Names accepted in the line-ending setting and turned into real characters by
        /// SetDefaultConfigValues; CHAR13CHAR10, CRLF and NEWLINE all give Environment.NewLine.
        /// </summary>
        const string FGM_CHAR13CHAR10 = "CHAR13CHAR10";
        const string FGM_CR = "CR";
        const string FGM_LF = "LF";
        const string FGM_CRLF = "CRLF";
        const string FGM_NEWLINE = "NEWLINE";
        const char LF = '\n';
        #endregion
        /// <summary>
        /// Working tag table with columns TAGS (text as found, brackets included),
        /// TAGS_WITHOUT_BRACKETS, TAGS_DATATYPE, TAG_VALUE and TAG_FORMATTING_VALUE. While mappings
        /// load, it holds one template's tags. For each deal GenerateDocument rebuilds it from that
        /// mapping's Tags_Info, and the fill, evaluate and replace steps all read and write it.
        /// </summary>
        DataTable dtTags_Info;
        /// <summary>
        /// Mapping of the deal being processed, found by FTDP_ID in GenerateDocument.
        /// ExportBulkFile works with the one left by the last deal of the loop.
        /// </summary>
        INTMAP_Settings oIntMap_Settings;
        /// <summary>
        /// Every mapping that passed validation; GetIntmapSettings searches it and
        /// GenerateBlankFile walks it.
        /// </summary>
        List<INTMAP_Settings> oLstIntMap_Settings;
        InterfaceParams oInterfaceParams;
        /// <summary>
        /// Datatype names treated as computed tags. They are left out of the tag SQL and the
        /// metadata lookup and are evaluated by GetTagvalue. Member rows typed IFMEMBER or
        /// FORMULAMEMBER are not in this list, so they are fetched like database columns.
        /// </summary>
        List<string> LstUdfTypes;
        /// <summary>
        /// Currency-to-rounding lookup, read by GetCurrencyRounding through its CURRENCY and
        /// ROUNDING columns.
        /// </summary>
        DataTable CcyRoundingValues;
        /// <summary>
        /// Per-deal caches of function, stored-procedure and view results, one DataTable per object
        /// name. InitializeDealsVariable replaces them, so a successful fetch is reused only by
        /// later tags of the same deal.
        /// </summary>
        DataSet FunctionDtSet;
        DataSet SpDataSet;
        DataSet ViewDtSet;
        /// <summary>
        /// Entity id text from the deal row. Fill_FXC_File_Monitor falls back to the home entity id
        /// when it is blank.
        /// </summary>
        string Deal_Entity_ID = string.Empty;
        string STP_Deal_No = string.Empty;
        string Option_ID = string.Empty;
        string Leg_Deal_No = string.Empty;
        /// <summary>
        /// "N" writes and exports one file per deal. "Y" appends all deals of a product run into
        /// one file, which ExportBulkFile handles after the loop. FileGenService turns empty or
        /// null into "N".
        /// </summary>
        string Documnet_Generation_Type = string.Empty;
        /// <summary>
        /// New GUID for each deal, returned for every GUID tag of that deal so they all carry the
        /// same value.
        /// </summary>
        string UniqueMessageRef_ID = string.Empty;
        /// <summary>
        /// Set per deal in GenerateDocument and returned for SEQUENCE_NUMBER tags; empty unless the
        /// interface type is "MIFID".
        /// </summary>
        string InterfaceSequenceNumber = string.Empty;

        #endregion

        #region Service Methods

        /// <summary>
        /// Records that the calling executable is alive. The key is the product codes with ':'
        /// turned into '_', an underscore and the template code as given; for example "AB:CD" with
        /// "SPOT" gives "AB_CD_SPOT".
        /// </summary>
        public void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams)
        {

            try
            {
                // Builds the logger and database helper this call needs; without it oDBHelper
                // could be null or bound to an older log.
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                oDBHelper.DB_Update_Heart_Beat_EXE(I_InterfaceParams.Product_Code.Replace(":", "_") + "_" + I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads the heart-beat status number stored under the same product-and-template key that
        /// Update_HeartBeat_Caller_Status writes.
        /// </summary>
        public int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams)
        {
            try
            {
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                return oDBHelper.DB_Get_Heart_Beat_Status(I_InterfaceParams.Product_Code.Replace(":", "_") + "_" + I_InterfaceParams.Template_Code);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Loads every valid mapping for the request's product codes and template and returns them
        /// with their template tags already read. Init_CommonVariable empties the mapping list
        /// first, so repeated calls do not pile up results. The configuration is loaded before the
        /// mappings because WriteAllTagsinLogFile reads it while templates are parsed.
        /// </summary>
        public List<INTMAP_Settings> Get_INTMAP_Settings(InterfaceParams I_InterfaceParams)
        {
            try
            {

                // An entity code overrides both entity fields with its single id. Get_Entity_Id
                // yields -1 when the lookup fails, so the mapping query then receives "-1".
                // Get_Entity_Id also swaps the logger, which is why InitializeClassObject runs
                // after it.
                if (I_InterfaceParams.EntityCode != "")
                {
                    I_InterfaceParams.CSVMappedEntityIDs = Get_Entity_Id(I_InterfaceParams.EntityCode).ToString();
                    I_InterfaceParams.Home_Entity_ID = Get_Entity_Id(I_InterfaceParams.EntityCode);
                }
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                Init_CommonVariable();
                oConfig_Data = Get_Config_Data(I_InterfaceParams);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "INTMAP setting read...");
                // Product_Code may list several codes separated by ':'; "AB:CD" loads rows for
                // "AB" and then for "CD" into the same list.
                foreach (var Product_Code in I_InterfaceParams.Product_Code.Split(':'))
                {
                    // With IsAllEntityFlag "Y", the whole comma-separated list of mapped entity
                    // ids is passed instead of the home entity id.
                    Initialize_INTMAP_Settings(I_InterfaceParams.IsAllEntityFlag == "Y" ? I_InterfaceParams.CSVMappedEntityIDs : I_InterfaceParams.Home_Entity_ID.ToString(), Product_Code, I_InterfaceParams.Template_Code);
                }
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "INTMAP setting reading done.");
                return oLstIntMap_Settings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes through the oLogger field. Critical, error, info and warning messages are written
        /// as they come. Debug messages are written only when the flag is "Y" in any case; the flag
        /// is upper-cased, so it must not be null.
        /// </summary>
        private void Write_Log(Logger oLog, Core_Log.LogType ologType, string messageText, string oDebugFlag = "")
        {
            switch (ologType)
            {
                case Core_Log.LogType.Critical_log:

                    oLogger.WriteLog(ologType, messageText);
                    break;
                case Core_Log.LogType.Error_log:
                    oLogger.WriteLog(ologType, messageText);
                    break;
                case Core_Log.LogType.Info_Log:
                    oLogger.WriteLog(ologType, messageText);
                    break;
                case Core_Log.LogType.Warning_Log:
                    oLogger.WriteLog(ologType, messageText);
                    break;
                case Core_Log.LogType.Debug_Log:
                    if (ologType == Core_Log.LogType.Debug_Log && oDebugFlag.ToUpper() == "Y")
                    {
                        oLogger.WriteLog(ologType, messageText);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the decrypted text of I_PlainText using I_key, or an empty string when either is
        /// blank after trimming. Callers pass the user name (for DRADANOR settings) or the mail
        /// server name as the key, so the stored value must have been encrypted with that same key.
        /// </summary>
        private string DecryptPassword(string I_key, string I_PlainText)
        {
            string decryptedkeypassword = string.Empty;
            try
            {
                if (I_key.Trim() != "" && I_PlainText.Trim() != "")
                {
                    SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR encryptionProccessor = new SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(I_key, I_PlainText, SVCLib.Core.Cryptography.PelroRioCyptoContext.Other));
                    decryptedkeypassword = Convert.ToString(encryptionProccessor.Get_Decrypted_Val());
                }
                return decryptedkeypassword;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the mapping rows for one entity list, product code and template and builds an
        /// INTMAP_Settings for each. It fills the channel-specific block, validates the settings
        /// and parses the template tags. Rows that fail validation are logged and skipped. Any
        /// exception in a row ends the whole load and reaches the caller wrapped in
        /// PelroRioServiceException.
        /// </summary>
        private void Initialize_INTMAP_Settings(string Home_Entity_ID, string Product_Code, string Template_Code)
        {
            DataTable dtIntmapSettings = null;
            INTMAP_Settings oSettings = null;
            string strExport_Channel_Id = "";
            try
            {
                dtIntmapSettings = new DataTable();
                // Home_Entity_ID may hold a comma-separated list when the all-entity flag is set.
                dtIntmapSettings = oDBHelper.DB_GetINTMAPSettings(Home_Entity_ID.ToString(), Product_Code, Template_Code, "", "");
                if (dtIntmapSettings != null & dtIntmapSettings.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtIntmapSettings.Rows)
                    {
                        try
                        {
                            oSettings = new INTMAP_Settings();
                            // StartReadingTags appends rows to dtTags_Info, so the table is
                            // emptied before each mapping; otherwise one template's tags would
                            // leak into the next.
                            dtTags_Info.Rows.Clear();
                            // Get_Int_Record_Value returns 0 for blank or non-integer cells, so a
                            // malformed id becomes 0 rather than failing the row.
                            oSettings.FTDP_Id = Get_Int_Record_Value(dr, "FTDP_Id");
                            oSettings.Template_Id = Get_Int_Record_Value(dr, "Template_Id");
                            oSettings.Template_Code = DB_Com_Methods.Get_Record_Value(dr, "Template_Code");
                            oSettings.Template_Name = DB_Com_Methods.Get_Record_Value(dr, "Template_Name");
                            oSettings.Product_Code = DB_Com_Methods.Get_Record_Value(dr, "Product_Code");
                            oSettings.Product_Id = Get_Int_Record_Value(dr, "Product_Id");
                            oSettings.Product_Name = DB_Com_Methods.Get_Record_Value(dr, "Product_Name");
                            oSettings.Entity_Code = DB_Com_Methods.Get_Record_Value(dr, "Entity_Code");
                            oSettings.Entity_Id = Get_Int_Record_Value(dr, "Entity_Id");
                            oSettings.Entity_Name = DB_Com_Methods.Get_Record_Value(dr, "Entity_Name");
                            oSettings.Event_Code = DB_Com_Methods.Get_Record_Value(dr, "Event_Code");
                            oSettings.Event_Id = Get_Int_Record_Value(dr, "Event_Id");
                            oSettings.Event_Name = DB_Com_Methods.Get_Record_Value(dr, "Event_Name");
                            oSettings.Product_Event_Description = DB_Com_Methods.Get_Record_Value(dr, "Product_Event_Description");
                            oSettings.Export_Channel_Id = DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Id");
                            oSettings.Export_Trade_Id = DB_Com_Methods.Get_Record_Value(dr, "Export_Trade_Id_Format");
                            oSettings.Interface_MessageType = DB_Com_Methods.Get_Record_Value(dr, "Interface_MessageType");
                            oSettings.Archive_Path = DB_Com_Methods.Get_Record_Value(dr, "Archive_Path");
                            oSettings.Auto_Export_YN = DB_Com_Methods.Get_Record_Value(dr, "Auto_Export_YN");
                            oSettings.Active_YN = DB_Com_Methods.Get_Record_Value(dr, "Active_YN");
                            oSettings.File_Sent_By = DB_Com_Methods.Get_Record_Value(dr, "File_Sent_By");
                            oSettings.File_Sent_To = DB_Com_Methods.Get_Record_Value(dr, "File_Sent_To");
                            oSettings.Local_File_Name = DB_Com_Methods.Get_Record_Value(dr, "Local_File_Name");
                            oSettings.Local_Folder_Name = DB_Com_Methods.Get_Record_Value(dr, "Local_Folder_Name");
                            oSettings.File_Generation_Method = DB_Com_Methods.Get_Record_Value(dr, "File_Generation_Method");
                            strExport_Channel_Id = "";
                            // The channel id is upper-cased so the switch below matches regardless
                            // of case. A channel with no case leaves every channel-specific block
                            // null, and Validate_INTMAP_Setting then rejects the mapping.
                            strExport_Channel_Id = DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Id").ToUpper();

                            switch (strExport_Channel_Id)
                            {
                                case "MQSERIES":
                                    PelroRio_MQSeries_Settings oMQSeries = new PelroRio_MQSeries_Settings();
                                    // A blank port is left unset. A filled one passes through
                                    // Convert.ToInt32, so "01414" is stored as "1414", and
                                    // non-numeric text throws and ends the load.
                                    if (!string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(dr, "Export_Port_Number")))
                                    {
                                        oMQSeries.Export_Port_Number = Convert.ToInt32(DB_Com_Methods.Get_Record_Value(dr, "Export_Port_Number")).ToString();
                                    }
                                    oMQSeries.Export_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Name");
                                    oMQSeries.Export_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr, "Export_Queue_Manager");
                                    oMQSeries.Export_Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "Export_Queue_Name");
                                    oMQSeries.Import_Port_Number = DB_Com_Methods.Get_Record_Value(dr, "Import_Port_Number");
                                    oMQSeries.Import_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr, "Import_Channel_Name");
                                    oMQSeries.Import_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr, "Import_Queue_Manager");
                                    oMQSeries.Import_Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "Import_Queue_Name");
                                    oMQSeries.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr, "SSL_Enabled");
                                    oMQSeries.ServerName = DB_Com_Methods.Get_Record_Value(dr, "MQ_SERVER_IP");
                                    oSettings.PelroRio_MQSeries_Settings = oMQSeries;
                                    break;
                                case "HTTP POST":
                                    PelroRio_HTTPPOST_Settings oHttpPost = new PelroRio_HTTPPOST_Settings();
                                    oHttpPost.URL = DB_Com_Methods.Get_Record_Value(dr, "Server_Name");
                                    oHttpPost.UserName = DB_Com_Methods.Get_Record_Value(dr, "UserName");
                                    oHttpPost.Password = DB_Com_Methods.Get_Record_Value(dr, "Password");
                                    // The variable names stay blank; only URL and credentials come
                                    // from the row.
                                    oHttpPost.UserName_Variable = "";
                                    oHttpPost.Message_Variable = "";
                                    oHttpPost.Password_Variable = "";
                                    oSettings.PelroRio_HTTPPOST_Settings = oHttpPost;
                                    break;
                                case "E-MAIL":
                                    PelroRio_Email_Settings oEmail = new PelroRio_Email_Settings();
                                    oEmail.Default_Mail_Cc_Address = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_CC_Address");
                                    oEmail.Default_Mail_Sender_Address = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_Sender_Address");
                                    oEmail.Default_Mail_Sender_Password = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_Sender_Password");
                                    oEmail.Default_Mail_To_Address = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_To_Address");
                                    oEmail.Display_Name = DB_Com_Methods.Get_Record_Value(dr, "Display_Name");
                                    oEmail.Outgoing_Mail_Server_Name = DB_Com_Methods.Get_Record_Value(dr, "Outgoing_Mail_Server_Name");
                                    oEmail.Outgoing_Mail_Server_Port = DB_Com_Methods.Get_Record_Value(dr, "Outgoing_Mail_Server_Port");
                                    oEmail.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr, "SSL_Enabled");
                                    oSettings.PelroRio_Email_Settings = oEmail;
                                    break;
                                // FTP and SFTP share one settings block filled from the same
                                // columns.
                                case "FTP":
                                case "SFTP":
                                    PelroRio_FTP_Settings oFTP = new PelroRio_FTP_Settings();
                                    oFTP.HostName = DB_Com_Methods.Get_Record_Value(dr, "Server_Name");
                                    oFTP.UserName = DB_Com_Methods.Get_Record_Value(dr, "UserName");
                                    oFTP.Password = DB_Com_Methods.Get_Record_Value(dr, "Password");
                                    oFTP.Port_No = DB_Com_Methods.Get_Record_Value(dr, "FTP_Port_No");
                                    oFTP.Remote_File_Name = DB_Com_Methods.Get_Record_Value(dr, "FTP_Remote_File");
                                    oFTP.Remote_Folder = DB_Com_Methods.Get_Record_Value(dr, "FTP_Remote_Folder");
                                    oFTP.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr, "SSL_Enabled");
                                    oSettings.PelroRio_FTP_Settings = oFTP;
                                    break;
                                case "HARDDRIVE":
                                    PelroRio_HardDrive_Settings oHadrDrive = new PelroRio_HardDrive_Settings();
                                    oHadrDrive.Export_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Export_File_Path");
                                    oHadrDrive.Export_File_Archive_Path = DB_Com_Methods.Get_Record_Value(dr, "Archive_Path");
                                    oHadrDrive.Import_File_Archive_Path = DB_Com_Methods.Get_Record_Value(dr, "Import_File_Archive_Path");
                                    oHadrDrive.Import_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Import_File_Path");
                                    oSettings.PelroRio_HardDrive_Settings = oHadrDrive;
                                    break;
                                case "SONICMQ":
                                    PelroRio_SonicMQ_Settings oSonicMQ = new PelroRio_SonicMQ_Settings();
                                    oSonicMQ.Communication_Mode = DB_Com_Methods.Get_Record_Value(dr, "CommunicationMode");
                                    oSonicMQ.Correlating_Method = DB_Com_Methods.Get_Record_Value(dr, "CorrelatingMethod");
                                    oSonicMQ.Password = DB_Com_Methods.Get_Record_Value(dr, "Password");
                                    oSonicMQ.TimeOut = DB_Com_Methods.Get_Record_Value(dr, "Timeout");
                                    oSonicMQ.URL = DB_Com_Methods.Get_Record_Value(dr, "Server_Name");
                                    oSonicMQ.User_Name = DB_Com_Methods.Get_Record_Value(dr, "UserName");
                                    oSettings.PelroRio_SonicMQ_Settings = oSonicMQ;
                                    break;
                                // Both API variants share one settings block.
                                case "BRARARIA API":
                                case "BRARARIA SSL API":
                                    PelroRio_BrarariaAPI_Settings oBrarariaAPI = new PelroRio_BrarariaAPI_Settings();
                                    oBrarariaAPI.Delivery_Mode = DB_Com_Methods.Get_Record_Value(dr, "DeliveryMode");
                                    oBrarariaAPI.Destination = DB_Com_Methods.Get_Record_Value(dr, "Destination");
                                    oBrarariaAPI.Password = DB_Com_Methods.Get_Record_Value(dr, "Password");
                                    oBrarariaAPI.Port_No = DB_Com_Methods.Get_Record_Value(dr, "FTP_Port_No");
                                    oBrarariaAPI.Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "QueueName");
                                    oBrarariaAPI.ServerName = DB_Com_Methods.Get_Record_Value(dr, "Server_Name");
                                    oBrarariaAPI.SSL_Protocal = DB_Com_Methods.Get_Record_Value(dr, "SSLProtocol");
                                    oBrarariaAPI.SSL_Trust_Store_Directory = DB_Com_Methods.Get_Record_Value(dr, "SSLTrustStoreDirPath");
                                    oBrarariaAPI.Topic_Name = DB_Com_Methods.Get_Record_Value(dr, "TopicName");
                                    oBrarariaAPI.UserName = DB_Com_Methods.Get_Record_Value(dr, "UserName");
                                    oBrarariaAPI.VPN_Name = DB_Com_Methods.Get_Record_Value(dr, "VPNName");
                                    oSettings.PelroRio_BrarariaAPI_Settings = oBrarariaAPI;
                                    break;
                                case "DRADANOR":
                                    PelroRio_WebMethod_Settings oWebMethod = new PelroRio_WebMethod_Settings();
                                    oWebMethod.URL = DB_Com_Methods.Get_Record_Value(dr, "Server_Name");
                                    oWebMethod.Export_Topic_Name = DB_Com_Methods.Get_Record_Value(dr, "Export_Topic_Name");
                                    oWebMethod.Import_Topic_Name = DB_Com_Methods.Get_Record_Value(dr, "Import_Topic_Name");
                                    oWebMethod.ConnectionFactory = DB_Com_Methods.Get_Record_Value(dr, "ConnectionFactory");
                                    oWebMethod.ClientGroup = DB_Com_Methods.Get_Record_Value(dr, "ClientGroup");
                                    // For DRADANOR, the domain, country code and trust-store
                                    // path are read from columns whose names do not match their
                                    // meaning. The settings table reuses these columns.
                                    oWebMethod.DomainName = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_Sender_Password");
                                    oWebMethod.CountryCode = DB_Com_Methods.Get_Record_Value(dr, "Default_Mail_CC_Address");
                                    // SSL is switched on exactly when the trust-store path column
                                    // is non-empty, and that same column becomes
                                    // SSL_Trust_Store_Directory below.
                                    if (DB_Com_Methods.Get_Record_Value(dr, "FTDP_HB_Template_Document_Path") != "")
                                    {
                                        oWebMethod.SSL = "Y";
                                    }
                                    else
                                    {
                                        oWebMethod.SSL = "N";
                                    }
                                    oWebMethod.UserName = DB_Com_Methods.Get_Record_Value(dr, "UserName");
                                    // The stored password is decrypted with the user name as key;
                                    // a blank user name or password gives an empty password.
                                    oWebMethod.Password = DecryptPassword(DB_Com_Methods.Get_Record_Value(dr, "UserName"), DB_Com_Methods.Get_Record_Value(dr, "Password"));
                                    oWebMethod.Entity_Name = DB_Com_Methods.Get_Record_Value(dr, "Entity_Name");
                                    oWebMethod.SSL_Trust_Store_Directory = DB_Com_Methods.Get_Record_Value(dr, "FTDP_HB_Template_Document_Path");

                                    oSettings.PelroRio_WebMethod_Settings = oWebMethod;

                                    break;
                            }

                            oSettings.Condition_Type = DB_Com_Methods.Get_Record_Value(dr, "Condition_Type");
                            oSettings.Condition_Value = DB_Com_Methods.Get_Record_Value(dr, "Condition_Value");
                            oSettings.Condition_YN = DB_Com_Methods.Get_Record_Value(dr, "Condition_YN");
                            oSettings.Debug_Flag_YN = DB_Com_Methods.Get_Record_Value(dr, "Debug_Flag_YN");
                            // A blank debug flag becomes "N", so debug messages for this mapping
                            // stay off.
                            if (oSettings.Debug_Flag_YN == "")
                            {
                                oSettings.Debug_Flag_YN = "N";
                            }
                            oSettings.GUI_YN = DB_Com_Methods.Get_Record_Value(dr, "GUI_YN");
                            oSettings.Heart_Beat_App_YN = DB_Com_Methods.Get_Record_Value(dr, "Heart_Beat_App_YN");
                            oSettings.Heart_Beat_Source_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Heart_Beat_Source_File_Path");
                            oSettings.IsValid = false;
                            oSettings.Log_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Log_File_Path");
                            oSettings.Output_Directory_Path = DB_Com_Methods.Get_Record_Value(dr, "Output_Directory_Path");
                            oSettings.Output_File_Extension = DB_Com_Methods.Get_Record_Value(dr, "Output_File_Extension");
                            oSettings.Source_File_Extension = DB_Com_Methods.Get_Record_Value(dr, "Source_File_Extension");
                            oSettings.Source_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Source_File_Path");
                            // Validation checks that the output folder and the template file exist
                            // and, for some channels, that the required fields are filled.
                            oSettings.IsValid = Validate_INTMAP_Setting(oSettings);
                            if (oSettings.IsValid)
                            {
                                // Only valid mappings read their template. StartReadingTags stores
                                // the template text on the settings and throws when it finds no
                                // tags or no column metadata, which ends the whole load.
                                StartReadingTags(ref oSettings);
                                // The tag rows are copied into a list so each mapping keeps its
                                // own set; GenerateDocument turns this list back into a table for
                                // every deal.
                                oSettings.Tags_Info = dtTags_Info.ToList<Tags_Info>();
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Critical_log, "interface template mapping validation failed.");
                                continue;
                            }
                            oLstIntMap_Settings.Add(oSettings);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dtIntmapSettings = null;
            }
        }

        /// <summary>
        /// Returns true when the output folder and template file exist and the channel's required
        /// fields are present. The queue-settings case needs all four export values non-empty, and
        /// DRADANOR needs URL and export topic. The other listed channels need nothing more, while
        /// an unlisted channel or any exception gives false.
        /// </summary>
        private bool Validate_INTMAP_Setting(INTMAP_Settings oIntmapSettings)
        {
            try
            {
                if (!Directory.Exists(oIntmapSettings.Output_Directory_Path))
                {
                    oLogger.WriteLog(Core_Log.LogType.Critical_log, "Output directory path '" + oIntmapSettings.Output_Directory_Path + "' does not exists.");
                    return false;
                }
                if (!File.Exists(oIntmapSettings.Source_File_Path))
                {
                    oLogger.WriteLog(Core_Log.LogType.Critical_log, "source file path '" + oIntmapSettings.Source_File_Path + "' does not exists.");
                    return false;
                }
                switch (oIntmapSettings.Export_Channel_Id.ToUpper())
                {
                    case "MQSERIES":
                        if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Port_Number.ToString() == "")
                        {
                            return false;
                        }
                        else if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Channel_Name.ToString() == "")
                        {
                            return false;
                        }
                        else if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Manager.ToString() == "")
                        {
                            return false;
                        }
                        else if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Name.ToString() == "")
                        {
                            return false;
                        }
                        else return true;
                    case "HTTP POST":
                        return true;
                    case "E-MAIL":
                        return true;
                    case "FTP":
                        return true;
                    case "SFTP":
                        return true;
                    case "HARDDRIVE":
                        return true;
                    case "DRADANOR":
                        if (oIntmapSettings.PelroRio_WebMethod_Settings.URL == "")
                        {
                            return false;
                        }
                        else if (oIntmapSettings.PelroRio_WebMethod_Settings.Export_Topic_Name == "")
                        {
                            return false;
                        }
                        else return true;
                    case "SONICMQ":
                        return true;
                    case "BRARARIA API":
                        return true;
                    case "BRARARIA SSL API":
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first loaded mapping whose FTDP_Id equals the id. It returns null when none
        /// matches or no mappings are loaded; GenerateDocument logs a null as a missing setup and
        /// skips the deal.
        /// </summary>
        private INTMAP_Settings GetIntmapSettings(int IntmapSettingID)
        {
            if (oLstIntMap_Settings != null && oLstIntMap_Settings.Count > 0)
            {
                foreach (INTMAP_Settings intmp in oLstIntMap_Settings)
                {
                    if (intmp.FTDP_Id == IntmapSettingID)
                    {
                        return intmp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds Config_Data by reading each setting for the home entity and then normalising it.
        /// Most keys are the upper-cased product code, an underscore and a base name, and some also
        /// carry the template code: product "ab" with template "spot" reads
        /// "AB_SPOT_TRADING_END_TIME". Product_Code is used whole, so a ':'-joined list becomes
        /// part of the key.
        /// </summary>
        public Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams)
        {
            try
            {
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);

                Config_Data lo_ConfigData = new Config_Data();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read start...");
                // The time-zone switch is the only setting read under an unprefixed name, with
                // "DOCGEN" as the third argument.
                lo_ConfigData.CONFIG_ENABLETIMEZONE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_FilegenEnabletimezone, I_InterfaceParams.Home_Entity_ID, "DOCGEN"));
                lo_ConfigData.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_EXPORT_TRADE_MESSAGE_FROM_FILEGEN", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_FILEGENDETAILSLOG = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_FileGenDetailsLog", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_INTERFACE_METHOD = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_INTERFACE_METHOD", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_MASTER_DATE_FORMAT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_MASTER_DATE_FORMAT", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_USETRISTATEOPTIONEXPORT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_UseTriStateOptionExport", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_HEART_BEAT_EXE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_HEART_BEAT_EXE_INTERVAL", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_HEART_BEAT_SERVICE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_HEART_BEAT_SERVICE_INTERVAL", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_INTERFACE_LOGPATH_FROM_INTMAP", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_Interface_Export_Event_Based_Message = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_Interface_Export_Event_Based_Message, I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_INTERFACE_CHECK_CUT_OFF_TIME_YN", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_INTERFACE_GOLIVE_CUTOFF_DATE", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_TRADING_END_TIME = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_TRADING_END_TIME", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_GENERATE_INTERFACE_BLANK_FILE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_GENERATE_INTERFACE_BLANK_FILE", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_MIFID_AttemptCount = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_MIFID_ATTEMPTCOUNT", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_MIFID_IntervalBtwAttempt = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_MIFID_INTERVALBTWATTEMPT", I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_Send_Email_Alert_From_Interface = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + CONFIG_SEND_EMAIL_ALERT_FROM_INTERFACE, I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_Email_Service_Call_From_Interface = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_Email_Service_Call_From_Interface, I_InterfaceParams.Home_Entity_ID, ""));
                lo_ConfigData.CONFIG_CARRIAGE_RETURN_CHARACTER = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(I_InterfaceParams.Product_Code.ToUpper() + "_" + I_InterfaceParams.Template_Code.ToUpper() + "_" + CONFIG_CARRIAGE_RETURN_CHARACTER, I_InterfaceParams.Home_Entity_ID, ""));
                // Normalising fills blanks with defaults and reduces yes/no values to "Y" or "N"
                // before anything compares them.
                SetDefaultConfigValues(ref lo_ConfigData);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read end...");
                return lo_ConfigData;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Every yes/no setting follows one rule: blank takes its default, "Y" or "YES" in any case
        /// becomes "Y", and anything else becomes "N". Numeric and time settings only get defaults
        /// when blank and are not checked for format. An exception is logged and swallowed, so
        /// settings after the failing step stay as read.
        /// </summary>
        private void SetDefaultConfigValues(ref Config_Data I_Config_Data)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MASTER_DATE_FORMAT))
                {
                    // Default date pattern for date tags without their own format, used by
                    // FormatDateTag.
                    I_Config_Data.CONFIG_MASTER_DATE_FORMAT = "dd-MMM-yyyy";
                }
                // Turns the line-ending name into the characters written between records. Matching
                // ignores case; CR gives "\r" and LF gives "\n".
                switch (I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER.ToUpper())
                {
                    case FGM_CHAR13CHAR10:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = Environment.NewLine.ToString();
                        break;
                    case FGM_CR:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = Char.ConvertFromUtf32((int)'\r').ToString();
                        break;
                    case FGM_LF:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = Char.ConvertFromUtf32((int)'\n').ToString();
                        break;
                    case FGM_CRLF:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = Environment.NewLine.ToString();
                        break;
                    case FGM_NEWLINE:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = Environment.NewLine.ToString();
                        break;
                    default:
                        I_Config_Data.CONFIG_CARRIAGE_RETURN_CHARACTER = FGM_NEWLINE;
                        break;

                }

                // Unlike the other flags, the log-path switch defaults to "Y", so per-mapping log
                // folders are used unless turned off.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP))
                {
                    I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "Y";
                }
                else
                {
                    if (I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "YES" || I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP = "N";
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Interface_Export_Event_Based_Message))
                {
                    I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "YES" || I_Config_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_Interface_Export_Event_Based_Message = "N";
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT))
                {
                    I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "YES" || I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_USETRISTATEOPTIONEXPORT = "N";
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE))
                {
                    I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "YES" || I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "N";
                    }

                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_ENABLETIMEZONE))
                {
                    I_Config_Data.CONFIG_ENABLETIMEZONE = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_ENABLETIMEZONE.ToUpper() == "YES" || I_Config_Data.CONFIG_ENABLETIMEZONE.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_ENABLETIMEZONE = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_ENABLETIMEZONE = "N";
                    }

                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN))
                {
                    I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == "YES" || I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "N";
                    }

                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_FILEGENDETAILSLOG))
                {
                    I_Config_Data.CONFIG_FILEGENDETAILSLOG = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "YES" || I_Config_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_FILEGENDETAILSLOG = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_FILEGENDETAILSLOG = "N";
                    }

                }
                // The method name is matched without regard to case and stored in its upper-case
                // form; unknown names become DEFAULT.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_METHOD))
                {
                    I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_DEFAULT;
                }
                else
                {
                    switch (I_Config_Data.CONFIG_INTERFACE_METHOD.ToUpper())
                    {
                        case FGM_HEART_BEAT:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_HEART_BEAT;
                            break;
                        case FGM_SQL_DEPENDENCY:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_SQL_DEPENDENCY;
                            break;
                        case FGM_EVENT_DRIVEN:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_EVENT_DRIVEN;
                            break;
                        case FGM_QUEUE_TABLE:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_QUEUE_TABLE;
                            break;
                        case FGM_DEFAULT:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_DEFAULT;
                            break;
                        default:
                            I_Config_Data.CONFIG_INTERFACE_METHOD = FGM_DEFAULT;
                            break;

                    }
                }
                // The executable interval defaults to 300; FileGenService compares it with the
                // database time difference that it logs as seconds. The service interval defaults
                // to 120.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_HEART_BEAT_EXE_INTERVAL))
                {
                    I_Config_Data.CONFIG_HEART_BEAT_EXE_INTERVAL = "300";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_HEART_BEAT_SERVICE_INTERVAL))
                {
                    I_Config_Data.CONFIG_HEART_BEAT_SERVICE_INTERVAL = "120";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN))
                {
                    I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN.ToUpper() == "YES" || I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN = "N";
                    }
                }
                // An empty go-live cut-off date is passed on as empty.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE))
                {
                    I_Config_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE = "";
                }
                // Trading end time defaults to "17:30" when the setting is blank.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_TRADING_END_TIME))
                {
                    I_Config_Data.CONFIG_TRADING_END_TIME = "17:30";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE))
                {
                    I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "YES" || I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE = "N";
                    }
                }
                // Attempt count and interval default to "3" and "15" when blank.
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MIFID_AttemptCount))
                {
                    I_Config_Data.CONFIG_MIFID_AttemptCount = "3";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_MIFID_IntervalBtwAttempt))
                {
                    I_Config_Data.CONFIG_MIFID_IntervalBtwAttempt = "15";
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Send_Email_Alert_From_Interface))
                {
                    I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper() == "YES" || I_Config_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_Send_Email_Alert_From_Interface = "N";
                    }
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.CONFIG_Email_Service_Call_From_Interface))
                {
                    I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "N";
                }
                else
                {
                    if (I_Config_Data.CONFIG_Email_Service_Call_From_Interface.ToUpper() == "YES" || I_Config_Data.CONFIG_Email_Service_Call_From_Interface.ToUpper() == "Y")
                    {
                        I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "Y";
                    }
                    else
                    {
                        I_Config_Data.CONFIG_Email_Service_Call_From_Interface = "N";
                    }
                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while   SetDefaultConfigValues " + ex.ToString());
            }
        }

        /// <summary>
        /// Resets the run-wide state: a fresh five-column tag table, the list of computed tag
        /// types, new parameter and config objects and an empty mapping list. Anything loaded
        /// before is discarded, so callers load configuration and mappings after calling it.
        /// </summary>
        private void Init_CommonVariable()
        {
            dtTags_Info = new DataTable();
            dtTags_Info.Columns.Add("TAGS");
            dtTags_Info.Columns.Add("TAGS_WITHOUT_BRACKETS");
            dtTags_Info.Columns.Add("TAGS_DATATYPE");
            dtTags_Info.Columns.Add("TAG_VALUE");
            dtTags_Info.Columns.Add("TAG_FORMATTING_VALUE");
            LstUdfTypes = new List<string>();
            LstUdfTypes.Add("IF");
            LstUdfTypes.Add("FORMULA");
            LstUdfTypes.Add("VIEW");
            LstUdfTypes.Add("FUNCTION");
            LstUdfTypes.Add("STOREDPROC");
            LstUdfTypes.Add("SYSTEM_DATE");
            LstUdfTypes.Add("FORMATNUMBER");
            LstUdfTypes.Add("FORMATDATE");
            LstUdfTypes.Add("UNIQUEID");
            LstUdfTypes.Add("INTERFACELATESTSEQUENCENUMBER");
            LstUdfTypes.Add("CUSTOME_FUNCTION");
            oInterfaceParams = new InterfaceParams();
            oConfig_Data = new Config_Data();
            oLstIntMap_Settings = new List<INTMAP_Settings>();
            oInterface_Name = "";
            Deal_Entity_ID = "";
        }

        /// <summary>
        /// Creates a new logger and a new database helper bound to it on each call; every method
        /// that logs or queries depends on it having run. The log file suffix is
        /// product_template_user_EXP when an interface method is given and product_template_EXP
        /// otherwise, so ("X", "AB", "SPOT", "u1") gives "AB_SPOT_u1_EXP". If the configured logger
        /// cannot be built, a DEBUG-level logger with the INTERNAL format is used.
        /// </summary>
        private void InitializeClassObject(string Interface_Method, string product_code, string template_code, string userid, string logfilepath = "", string debugYN = "")
        {
            string stroLoggerFileExtension = "";
            if (logfilepath != null || logfilepath != "")
            {
                // A log path that is not an existing folder, including the default empty string,
                // is replaced by the folder part of the ServiceLogPath entry in the INI file.
                if (!Directory.Exists(logfilepath))
                {
                    logfilepath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath"));
                }
            }
            else
            {
                logfilepath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath"));
            }

            if (Interface_Method.Trim() != "")
            {
                stroLoggerFileExtension = product_code + "_" + template_code + "_" + userid + "_EXP";
            }
            else
            {
                stroLoggerFileExtension = product_code + "_" + template_code + "_EXP";
            }

            // Clearing first makes the block below build a new logger on every call.
            oLogger = null;
            if (oLogger == null)
            {
                try
                {
                    if (debugYN == "Y")
                    {
                        oLogger = new Logger(userid, stroLoggerFileExtension, "", logfilepath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                    }
                    else
                    {
                        oLogger = new Logger(userid, stroLoggerFileExtension, "", logfilepath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                    }
                }
                catch (Exception ex)
                {
                    oLogger = new Logger(userid, stroLoggerFileExtension, "", logfilepath, false, "DEBUG", INTERNAL);
                }
            }
            oDBHelper = new DB_Common_Function(oLogger);
        }

        /// <summary>
        /// Returns the caller's address from the current WCF message with ':' and '%' removed, so
        /// an IPv6 form such as "fe80::1%3" becomes "fe8013". Outside a service call, or on any
        /// error, it returns an empty string.
        /// </summary>
        private string getClientIPAddress()
        {
            try
            {
                var endpointProperty = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                string sourceIp = endpointProperty.Address;
                return sourceIp.Replace(":", "").Replace("%", "");
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Runs FileGenService to completion inside the call and then returns true; FileGenService
        /// logs its own failures instead of passing them up.
        /// </summary>
        public async Task<bool> AsyncFileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
        {
            FileGenService(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
            return true;
        }

        /// <summary>
        /// XML-serialises an object for the log, with the default xmlns attributes removed by the
        /// empty namespace mapping. Any serialisation error returns an empty string.
        /// </summary>
        private string Serialize(Object oMessage, Type t)
        {
            XmlSerializer serializer = null;
            XmlSerializerNamespaces ns = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                using (TextWriter writer = new StringWriter(sb))
                {
                    serializer.Serialize(writer, oMessage, ns);
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                serializer = null;
                ns = null;
            }
        }

        /// <summary>
        /// Main entry for a generation run. It resolves entity ids and obtains configuration and
        /// mappings: event-driven calls reload them, and other calls use the caller's and load only
        /// what is missing. It then sets up the run's logger and calls GenerateDocument once per
        /// product code. In heart-beat mode that pass repeats until the calling executable stops
        /// updating its heart beat. Errors are logged, not thrown.
        /// </summary>
        public void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
        {
            try
            {
                Init_CommonVariable();
                // An entity code narrows the run to that single entity id.
                if (I_InterfaceParams.EntityCode != "")
                {
                    I_InterfaceParams.CSVMappedEntityIDs = Get_Entity_Id(I_InterfaceParams.EntityCode).ToString();
                }
                // Without an entity list, the ids mapped to the calling user are used.
                if (I_InterfaceParams.CSVMappedEntityIDs == null || I_InterfaceParams.CSVMappedEntityIDs.ToString() == "")
                {
                    PelroRio_Login_Entity_Manager entMgr = new PelroRio_Login_Entity_Manager(I_InterfaceParams.App_UID);
                    I_InterfaceParams.CSVMappedEntityIDs = entMgr.CSVMappedEntityIDs;
                }

                // Event-driven calls reload configuration and mappings; other methods reuse what
                // the caller passed.
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN)
                {
                    oConfig_Data = Get_Config_Data(I_InterfaceParams);
                    oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                }
                else
                {
                    // ToList gives a new list holding the same settings objects, so later
                    // reassignments here do not touch the caller's list.
                    oLstIntMap_Settings = I_INTMAP_SETTINGS == null ? null : I_INTMAP_SETTINGS.ToList();
                    oConfig_Data = I_ConfigData;
                }
                // Fallbacks for callers that passed no configuration or an empty mapping list.
                if (oConfig_Data == null)
                {
                    oConfig_Data = new Config_Data();
                    oConfig_Data = Get_Config_Data(I_InterfaceParams);
                }
                if (oLstIntMap_Settings == null || oLstIntMap_Settings.Count == 0)
                {
                    oLstIntMap_Settings = new List<INTMAP_Settings>();
                    oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                }
                oInterfaceParams = I_InterfaceParams;
                // Heart-beat key and logger name; "AB:CD" with "spot" gives "AB_CD_SPOT".
                oInterface_Name = oInterfaceParams.Product_Code.Replace(":", "_") + "_" + oInterfaceParams.Template_Code.ToString().ToUpper();
                InitializeClassObject(I_InterfaceParams.Interface_Method, oInterface_Name, oInterfaceParams.Template_Code, I_InterfaceParams.App_UID);


                // An event-driven request is dropped when the product's event-based setting is
                // "N". After normalisation in Get_Config_Data, that means any value other than Y
                // or YES.
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN && oConfig_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "N")
                {
                    oLogger.LogInformationMessage(" Event driven filegen config value : " + oConfig_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() + " . Skip the request!!!!");
                    return;
                }

                oLogger.LogInformationMessage(" Interface Method : " + I_InterfaceParams.Interface_Method.ToUpper());
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN)
                {
                    try
                    {
                        // Serialize returns an empty string on failure, and the catch below keeps
                        // a logging problem from stopping the run.
                        oLogger.LogInformationMessage(" Deal nos received for file generation. " + Serialize(oInterfaceParams, typeof(InterfaceParams)));
                    }
                    catch (Exception ex)
                    {

                    }

                }

                Documnet_Generation_Type = oInterfaceParams.Documnet_Generation_Type;

                // Empty and null generation types both fall back to "N", one file per deal.
                if (Documnet_Generation_Type == "")
                {
                    Documnet_Generation_Type = "N";
                }
                if (Documnet_Generation_Type == null)
                {
                    Documnet_Generation_Type = "N";
                }
                // The rounding table starts empty for each run.
                CcyRoundingValues = new DataTable();
                // In heart-beat mode, each pass updates the heart beat, generates every product
                // code and updates the heart beat again after each one. The loop breaks when the
                // caller's executable has not reported for longer than
                // CONFIG_HEART_BEAT_EXE_INTERVAL. Otherwise it sleeps Interval seconds, so
                // Interval "30" waits 30000 ms.
                if (oConfig_Data.CONFIG_INTERFACE_METHOD.ToUpper() == FGM_HEART_BEAT)
                {
                    while (true)
                    {
                        Update_HeartBeat_Status(oInterface_Name);

                        foreach (var Product_Code in I_InterfaceParams.Product_Code.Split(':'))
                        {
                            try
                            {
                                // GenerateDocument and its database calls read the single current
                                // code from oInterfaceParams, which is the same object as the
                                // request parameters.
                                oInterfaceParams.Product_Code = Product_Code;
                                // A logger per product code keeps each product's log separate.
                                InitializeClassObject(I_InterfaceParams.Interface_Method, Product_Code, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                                GenerateDocument(oInterface_Name);
                            }
                            catch (Exception ex)
                            {
                                // A failing product is logged and the next one still runs.
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while product code : " + Product_Code + " error - " + ex.ToString());
                            }
                            finally
                            {
                                Update_HeartBeat_Status(oInterface_Name);
                            }
                        }
                        // A non-numeric interval setting makes Convert.ToInt32 throw, which ends
                        // the run through the outer catch.
                        if (oDBHelper.DB_Get_Binary_Service_Time_Diff(oInterface_Name) > Convert.ToInt32(oConfig_Data.CONFIG_HEART_BEAT_EXE_INTERVAL))
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Caller binary not responding from last " + oDBHelper.DB_Get_Binary_Service_Time_Diff(oInterface_Name) + " seconds.");
                            break;
                        }
                        System.Threading.Thread.Sleep((Convert.ToInt32(oInterfaceParams.Interval) * 1000));
                    }
                }
                else
                {
                    // Other methods make a single pass over the product codes.
                    foreach (var Product_Code in I_InterfaceParams.Product_Code.Split(':'))
                    {
                        try
                        {
                            oInterfaceParams.Product_Code = Product_Code;
                            InitializeClassObject(I_InterfaceParams.Interface_Method, Product_Code, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                            GenerateDocument(oInterface_Name);
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while product code : " + Product_Code + " error - " + ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the full exception and its innermost cause are logged; the caller receives
                // no error.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.ToString());
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.GetBaseException().ToString());
            }

        }

        /// <summary>
        /// Writes the table with its schema into memory, rewinds and reads it back as text for
        /// debug logs. On failure the returned text is an error message, not XML.
        /// </summary>
        public string ConvertDatatableToXML(DataTable dt)
        {
            string xmlStr;
            try
            {
                xmlStr = "";
                MemoryStream str = new MemoryStream();
                dt.WriteXml(str, true);
                str.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(str);
                xmlStr = (sr.ReadToEnd());
            }
            catch (Exception ex)
            {
                xmlStr = "Error while generate datatable to xml strig.";
            }
            return xmlStr;
        }

        /// <summary>
        /// Serialises with DataContractSerializer using the object's runtime type; used to log
        /// file-monitor rows. A null argument throws.
        /// </summary>
        private string SerializeToString(Object objectToSerialize)
        {

            var serializer = new DataContractSerializer(objectToSerialize.GetType());

            var sb = new StringBuilder();

            var xmlWriter = XmlWriter.Create(sb);

            serializer.WriteObject(xmlWriter, objectToSerialize);

            xmlWriter.Close();

            return sb.ToString();


        }

        /// <summary>
        /// Asks the database for the next sequence number up to three times (i from 0 to 2). A
        /// result of "-1" or an exception counts as a failed attempt, and the first other value is
        /// returned: "-1" then "105" gives "105". Three failures give an empty string.
        /// </summary>
        private string Get_Interface_Sequence_Number(string interfaceType)
        {
            string SeuenceNo = string.Empty;
            try
            {
                for (int i = 0; i <= 2; i++)
                {
                    try
                    {
                        SeuenceNo = oDBHelper.DB_Get_Interface_Sequence_Number(interfaceType);
                        {
                            if (SeuenceNo == "-1")
                            {
                                SeuenceNo = "";
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while getting latest seq no. : " + ex.ToString());
                        SeuenceNo = "";
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while getting latest seq no. : " + ex.ToString());
                SeuenceNo = "";
            }

            return SeuenceNo;
        }

        /// <summary>
        /// Finishes a bulk run. It records every collected deal in one FILEGENERATED call, then,
        /// unless auto export is "N", sends the shared file through Export_File and marks the rows
        /// exported. With the tri-state option, FIM_Misc3 goes to "Y" before export, then to "P" on
        /// success or "N" on failure; a failed marker update stops the method. It reads
        /// oIntMap_Settings and TargetFileName as left by the last processed deal.
        /// </summary>
        private void ExportBulkFile(List<FXC_TELVODEX_Interface_File_Monitor> oBulkList, int intOffset)
        {
            try
            {
                // An empty list (deals were found but none collected) leads to the blank-file path
                // instead.
                if (oBulkList != null && oBulkList.Count == 0)
                {
                    Write_Log(oLogger, Core_Log.LogType.Info_Log, "Bulk export data not found.", oIntMap_Settings.Debug_Flag_YN);
                    Write_Log(oLogger, Core_Log.LogType.Info_Log, "Blank File Generation Begin ...", oIntMap_Settings.Debug_Flag_YN);
                    GenerateBlankFile(oInterfaceParams.Documnet_Generation_Type, intOffset);
                    return;
                }
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Inside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Monitor table insert update structure : " + SerializeToString(oBulkList), oIntMap_Settings.Debug_Flag_YN);

                // The list is passed by reference so the database helper can update the items it
                // stored.
                if (oDBHelper.DB_Bulk_File_Monitor(CONST_FILEGENERATED, ref oBulkList, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Successful)
                {

                    // Only "N", in any case, stops here; any other value, blank included, goes on
                    // to export.
                    if (oIntMap_Settings.Auto_Export_YN.ToUpper() == "N")
                    {
                        return;
                    }
                    if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                    {
                        // Select runs lazily, so ToList is what forces the lambda to set FIM_Misc3
                        // on every item; the resulting list itself is discarded.
                        oBulkList.Where(w => true).Select(s => { s.FIM_Misc3 = "Y"; return s; }).ToList();
                        if (oDBHelper.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.DB_Unsuccessful)
                        {
                            return;
                        }
                    }
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to " + oIntMap_Settings.Export_Channel_Id + " Start...");
                    if (Export_File())
                    {
                        // Bulk rows are marked with status "E" and the exporting user before the
                        // FILEEXPORT update.
                        oBulkList.Where(w => true).Select(s => { s.FIM_Status = "E"; s.FIM_File_Exported_By = oInterfaceParams.App_UID; return s; }).ToList();
                        if (oDBHelper.DB_Bulk_File_Monitor(CONST_FILEEXPORT, ref oBulkList, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Successful)
                        {
                            // With the e-mail service option, an audit row is written for the
                            // exported file. The archived copy is preferred, because the
                            // hard-drive export moves bulk files there when that folder exists;
                            // otherwise the original path is used if it still exists. No row is
                            // written when the archive folder is missing. Errors, such as missing
                            // hard-drive settings on another channel, are only logged.
                            if (oConfig_Data.CONFIG_Email_Service_Call_From_Interface == "Y")
                            {
                                try
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call begin..");
                                    if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                    {
                                        if (File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path +"\\"+ Path.GetFileName(TargetFileName)))
                                        {
                                            if (oDBHelper.DB_Bulk_File_Monitor_Email_Audit(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" + Path.GetFileName(TargetFileName), oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                            }
                                            else
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                            }
                                        }
                                        else if (File.Exists(TargetFileName))
                                        {
                                            if (oDBHelper.DB_Bulk_File_Monitor_Email_Audit(TargetFileName, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                            }
                                            else
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service error : " + ex.ToString());
                                }
                                finally
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call end..");
                                }
                            }
                        }
                        if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                        {
                            oBulkList.Where(w => true).Select(s => { s.FIM_Misc3 = "P"; return s; }).ToList();
                            if (oDBHelper.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.DB_Unsuccessful)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                        {
                            oBulkList.Where(w => true).Select(s => { s.FIM_Misc3 = "N"; return s; }).ToList();
                            if (oDBHelper.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.DB_Unsuccessful)
                            {
                                return;
                            }
                        }
                    }
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End...");
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "File Monitor Entry Failed.");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End with error...");
                // The end-with-error line is logged before the exception goes back to
                // GenerateDocument.
                throw ex;
            }
            finally
            {
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Outside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
            }

        }

        /// <summary>
        /// Checks that every field flagged mandatory has a value. header and validation are
        /// comma-separated, details is pipe-separated, and position i of each belong together.
        /// Header "A,B,C", details "1||3" and validation "Y,Y,N" log B as missing and return false.
        /// It throws only when the header count differs from both other counts; that exception, and
        /// an index past the end of details, are caught and return false.
        /// </summary>
        private bool ValidateRecordMandatoryValues(string header, string details, string validation)
        {
            bool blnReturn = false;
            List<string> lstHeaderFieldLst = new List<string>();
            List<string> lstHeaderDetailstLst = new List<string>();
            List<string> lstHeaderValidationLst = new List<string>();
            char[] cs = new char[] { ',' };
            char[] cs1 = new char[] { '|' };
            char[] cs2 = new char[] { ',' };
            int intNoOfManadatoryFieldUnAvailable = 0;
            try
            {

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  Validation process start.");
                lstHeaderFieldLst = header.Split(cs).ToList();
                lstHeaderDetailstLst = details.Split(cs1).ToList();
                lstHeaderValidationLst = validation.Split(cs2).ToList();
                if (lstHeaderFieldLst.Count != lstHeaderDetailstLst.Count && lstHeaderFieldLst.Count != lstHeaderValidationLst.Count)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size not matched .");
                    blnReturn = false;
                    throw new Exception("Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size not matched .");
                }
                else
                {
                    if (lstHeaderFieldLst.Count == lstHeaderDetailstLst.Count && lstHeaderFieldLst.Count == lstHeaderValidationLst.Count)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size matched.");
                    }

                }
                for (int i = 0; i < lstHeaderValidationLst.Count; i++)
                {

                    // A mandatory field counts as missing only when its detail is exactly empty;
                    // spaces count as a value.
                    if (lstHeaderValidationLst[i].ToUpper() == "Y" && Convert.ToString(lstHeaderDetailstLst[i]) == "")
                    {
                        blnReturn = false;
                        intNoOfManadatoryFieldUnAvailable = intNoOfManadatoryFieldUnAvailable + 1;
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Deal no '" + STP_Deal_No + "'  header field  '" + Convert.ToString(lstHeaderFieldLst[i]) + "' is mandatory field.");
                    }
                }
                if (intNoOfManadatoryFieldUnAvailable > 0)
                {
                    blnReturn = false;
                }
                else
                {
                    blnReturn = true;
                }
            }
            catch (Exception ex)
            {
                blnReturn = false;
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while validating mandatory field : Deal no '" + STP_Deal_No + "' .");
                return (blnReturn);
            }
            finally
            {

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  Validation process End.");
            }
            return (blnReturn);
        }

        /// <summary>
        /// Returns a random number with exactly objlength digits by drawing values below 10^14
        /// until the digit count matches. For 13 digits about 9% of draws fit, so roughly eleven
        /// tries are typical. objlength must be between 1 and 14 for the loop to end. Each call
        /// builds a new Random and sleeps 100 ms before returning.
        /// </summary>
        private string WealthControlid(int objlength)
        {
            try
            {
                Random ranNum = new Random();
                long x = 0;
                do
                {
                    x = (long)(ranNum.NextDouble() * 100000000 * 1000000);
                }
                while (x.ToString().Length != objlength);
                return x.ToString();
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Deal no '" + STP_Deal_No + "'  ERROR WHILE GETTING RANDOME NO." + ex.ToString());
                return "";
            }
            finally
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Looks up the numeric id for an entity code and returns -1 when the lookup throws. It
        /// first rebuilds the logger and database helper with product "EQ" and an empty template
        /// and user, so callers run InitializeClassObject afterwards to restore their own log.
        /// </summary>
        private int Get_Entity_Id(string strEntityCode)
        {
            try
            {
                InitializeClassObject("", "EQ", "", "");
                return Convert.ToInt32(new PelroRio.Services.APICallBack.DB_APICallBack(oLogger).DB_FetchEntityIDFromCode(strEntityCode));
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "ERROR WHILE Get_Entity_Id." + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Processes one product code by fetching its pending deals. For each deal it finds the
        /// mapping, names the output file, skips deals already generated, fills and evaluates the
        /// tags, and writes the file. It then either exports at once ("N") or collects a monitor
        /// row for the bulk export after the loop ("Y"). A failing deal is logged and the loop
        /// moves on. With no deals a blank file may be written, and finally the configured line
        /// ending is appended to TargetFileName.
        /// </summary>
        private void GenerateDocument(string interface_name)
        {
            DataTable oDealInfoDt = null;
            // Hours added to the current time when output names are built without the time-zone
            // option.
            int intOffset = 0;
            // Number of records appended to the bulk file so far; ReplaceTags increments it and
            // writes it as the last line.
            int RowCount;


            List<FXC_TELVODEX_Interface_File_Monitor> oBulkList = new List<FXC_TELVODEX_Interface_File_Monitor>();
            FXC_TELVODEX_Interface_File_Monitor oTableData = new FXC_TELVODEX_Interface_File_Monitor();
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Start the GenerateDocument.");
                oDealInfoDt = new DataTable();
                RowCount = 0;
                intOffset = oDBHelper.DB_Get_Offset(oInterfaceParams.Home_Entity_ID);
                // True when pending deals were found; the deal rows come back through the table
                // passed by reference.
                if (oDBHelper.GetDealNosForFileGeneration("", oInterfaceParams.Template_Code, oInterfaceParams.Event_Code, oInterfaceParams.Home_Entity_ID.ToString(), oInterfaceParams.Export_Pending_Flag, oInterfaceParams.Product_Code, oInterfaceParams.Product_Type, oInterfaceParams.Deal_No, oConfig_Data.CONFIG_ENABLETIMEZONE, oInterfaceParams.BusinessDate, oInterfaceParams.UseCutOffTime, oInterfaceParams.Cutofftime, oConfig_Data.CONFIG_TRADING_END_TIME, oConfig_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE, oInterfaceParams.IsAllEntityFlag, oInterfaceParams.App_UID, oInterfaceParams.CSVMappedEntityIDs, oInterfaceParams.InterfaceType, oConfig_Data.CONFIG_INTERFACE_METHOD, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.EventBasedInterfaceYN, false, "", ref oDealInfoDt))
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, oDealInfoDt.Rows.Count.ToString() + "  deals found. ");

                    foreach (DataRow deal in oDealInfoDt.Rows)
                    {
                        try
                        {
                            // Clears the previous deal's state; in bulk mode TargetFileName
                            // survives so later deals append to the same file.
                            InitializeDealsVariable();
                            // A blank or non-numeric FTDP_ID makes Convert.ToInt32 throw, and the
                            // deal is logged as failed.
                            oIntMap_Settings = GetIntmapSettings(Convert.ToInt32(DB_Com_Methods.Get_Record_Value(deal, "FTDP_ID")));
                            STP_Deal_No = DB_Com_Methods.Get_Record_Value(deal, "STP_Deal_No");
                            if (oIntMap_Settings == null)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal no : " + STP_Deal_No);
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Intmap setup not found for deal no : " + STP_Deal_No + " and entity code : " + DB_Com_Methods.Get_Record_Value(deal, "Entity_Code"));
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal no : " + STP_Deal_No);
                                continue;
                            }
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Config 'USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP' Value : " + oConfig_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper(), oIntMap_Settings.Debug_Flag_YN);
                            // With the log-path option, the logger moves to the mapping's
                            // Log_File_Path, or to the INI default when that folder does not
                            // exist.
                            if (oConfig_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "Y")
                            {
                                InitializeClassObject(oInterfaceParams.Interface_Method, oInterfaceParams.Product_Code, oInterfaceParams.Template_Code, oInterfaceParams.App_UID, oIntMap_Settings.Log_File_Path);
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal : " + STP_Deal_No);
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal : " + STP_Deal_No);
                            }
                            Option_ID = DB_Com_Methods.Get_Record_Value(deal, "Option_ID");
                            Leg_Deal_No = DB_Com_Methods.Get_Record_Value(deal, "Leg_Deal_No");
                            Deal_Entity_ID = DB_Com_Methods.Get_Record_Value(deal, "Deal_Entity_ID");
                            // A fresh table from the mapping's own tag list, so values filled for
                            // the previous deal do not carry over.
                            dtTags_Info = oIntMap_Settings.Tags_Info.ToDataTable();
                            UniqueMessageRef_ID = Guid.NewGuid().ToString();
                            // For "MIFID", the sequence comes from the database when the
                            // control-id setting is Y or YES, and is otherwise a random 13-digit
                            // number. Other interface types get an empty string.
                            if (oInterfaceParams.InterfaceType.ToUpper() == "MIFID")
                            {
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_PELRORIO_LOGIC_TO_GENERATE_CONTROL_ID_FOR_NEW_TRADE_MIFID", oInterfaceParams.Home_Entity_ID, "").ToUpper() == "YES" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_PELRORIO_LOGIC_TO_GENERATE_CONTROL_ID_FOR_NEW_TRADE_MIFID", oInterfaceParams.Home_Entity_ID, "").ToUpper() == "Y")
                                {
                                    InterfaceSequenceNumber = Get_Interface_Sequence_Number(oInterfaceParams.InterfaceType);
                                }
                                else
                                {
                                    InterfaceSequenceNumber = WealthControlid(13);
                                }
                            }
                            else
                            {
                                InterfaceSequenceNumber = "";
                            }

                            // In bulk mode a name is made only when there is no current file yet,
                            // so every later deal appends to it; per-deal mode names a new file
                            // for each deal.
                            if (Documnet_Generation_Type.ToUpper() == "Y")
                            {
                                if (TargetFileName.ToString() == "" || !File.Exists(TargetFileName))
                                {
                                    // Get_Target_FileName reads oIntMap_Settings and STP_Deal_No,
                                    // so both are set before this point.
                                    TargetFileName = oIntMap_Settings.Output_Directory_Path + "\\" + Get_Target_FileName(intOffset);
                                }
                            }
                            else
                            {
                                TargetFileName = oIntMap_Settings.Output_Directory_Path + "\\" + Get_Target_FileName(intOffset);
                            }

                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Output file name : " + TargetFileName, oIntMap_Settings.Debug_Flag_YN);

                            // A missing output folder skips the deal before anything is queried or
                            // written.
                            if (!Directory.Exists(oIntMap_Settings.Output_Directory_Path))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Critical_log, "Output directory path '" + oIntMap_Settings.Output_Directory_Path + "' not exists.");
                                continue;
                            }
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Before Interface message generation validation.", oIntMap_Settings.Debug_Flag_YN);

                            // Deals whose message for this template, entity, product and event is
                            // already recorded are skipped, so a repeated run does not write them
                            // again.
                            if (oDBHelper.DB_Get_Message_Status(STP_Deal_No, oIntMap_Settings.Template_Id, oIntMap_Settings.Entity_Id, oIntMap_Settings.Product_Id, oIntMap_Settings.Event_Id, oIntMap_Settings.Product_Code, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Warning_Log, "Interface message already generated for deal no '" + STP_Deal_No + "' and event code '" + oIntMap_Settings.Event_Code + "' .");
                                continue;
                            }

                            dtTags_Info = oIntMap_Settings.Tags_Info.ToDataTable();
                            if (dtTags_Info == null)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Tag Info Blank.");
                                continue;
                            }

                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Tags Lib Info : " + ConvertDatatableToXML(dtTags_Info), oIntMap_Settings.Debug_Flag_YN);

                            // The order matters. Database values come first, then formatting and
                            // computed tags (IF and FORMULA read the formatted values), then the
                            // check that fails the deal on unresolved tags, and only then the file
                            // write.
                            GetTagValues();

                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Evaluate Function,Formula,Formatting etc ", oIntMap_Settings.Debug_Flag_YN);

                            EvaluateUdfTags();

                            InsertTagNotFoundMessageInTagsInfoDt();

                            ReplaceTags(ref RowCount);

                            // Per-deal mode exports at once; bulk mode only collects a monitor row
                            // when the file was written.
                            switch (Documnet_Generation_Type)
                            {
                                case "N":
                                    // ExportFile records and exports the file ReplaceTags has just
                                    // written.
                                    ExportFile();
                                    break;
                                case "Y":
                                    if (File.Exists(TargetFileName))
                                    {
                                        oTableData = new FXC_TELVODEX_Interface_File_Monitor();
                                        // Fill_FXC_File_Monitor reads TargetFileName and
                                        // TargetFileContent as left by ReplaceTags.
                                        oTableData = Fill_FXC_File_Monitor();
                                        oBulkList.Add(oTableData);
                                    }
                                    break;
                            }

                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal : " + STP_Deal_No);


                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Processing end with error for Deal : " + STP_Deal_No);
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while generate document : " + ex.ToString());
                        }
                        finally
                        {
                            // The heart beat is refreshed after every deal, successful or not.
                            Update_HeartBeat_Status(interface_name);
                        }

                    }
                    switch (Documnet_Generation_Type)
                    {
                        case "N":
                            break;
                        case "Y":
                            // After the loop, bulk mode exports the shared file once for all
                            // collected deals.
                            ExportBulkFile(oBulkList, intOffset);
                            break;
                    }

                }
                else
                {
                    // With no deals, the heart beat is still refreshed before the optional blank
                    // file.
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "No deals found.");
                    Update_HeartBeat_Status(interface_name);
                    GenerateBlankFile(Documnet_Generation_Type, intOffset);
                }
                // Appends one configured line ending to the current output file after the deal
                // loop or the blank-file step.
                File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "End the GenerateDocument.");
            }

        }

        /// <summary>
        /// Writes an empty bulk file when no deals were collected. This happens only if the
        /// blank-file setting is "Y", mappings are loaded and the generation type is "Y". For a
        /// mapping whose output folder exists, and while there is no current output file, it writes
        /// the template's first line, the line ending and "0", then records an e-mail audit row.
        /// Once the first mapping has created the file, later mappings reach the "Unable to export"
        /// log instead. Errors are logged, not thrown.
        /// </summary>
        public void GenerateBlankFile(String oDocumnet_Generation_Type, int intOffset)
        {
            try
            {
                if (oConfig_Data != null && oConfig_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "Y" && oLstIntMap_Settings != null && oLstIntMap_Settings.Count > 0)
                {
                    foreach (var oIntMap in oLstIntMap_Settings)
                    {
                        if (oDocumnet_Generation_Type.ToUpper() == "Y")
                        {
                            if (Directory.Exists(oIntMap.Output_Directory_Path))
                            {
                                if (TargetFileName.ToString() == "" || !File.Exists(TargetFileName))
                                {
                                    TargetFileName = oIntMap.Output_Directory_Path + "\\" + Get_Target_FileName(oIntMap, intOffset);
                                    // A template whose first line is "HDR|DATE", with line ending
                                    // "\r\n", gives a file holding "HDR|DATE\r\n0": the header and
                                    // a zero record count. An empty template makes the [0] index
                                    // throw, which the outer catch logs.
                                    File.WriteAllText(TargetFileName, File.ReadAllLines(oIntMap.Source_File_Path)[0] + oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER + "0");
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "File exported successfully to : " + oIntMap.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName));
                                    try
                                    {
                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call begin..");
                                        if (File.Exists(TargetFileName))
                                        {
                                            if (oDBHelper.DB_Bulk_File_Monitor_Email_Audit(TargetFileName, oInterfaceParams.Template_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                            }
                                            else
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service error : " + ex.ToString());
                                    }
                                    finally
                                    {
                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call end..");
                                    }
                                }
                                else
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Unable to export blank file at : " + TargetFileName);
                                }
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Export path does '" + oIntMap.PelroRio_HardDrive_Settings.Export_File_Path + "'  not exists.");
                            }
                        }
                        else
                        {
                            // Reached for every mapping when the generation type is not "Y".
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Hard-drive configuration not found.");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while writing blank file. Error  : " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the pending deals for each ':'-separated product code as QUEUE_TABLE items
        /// without generating anything. An error is logged and the deals collected so far are
        /// returned. oLogger is set to null at the end, so any later use needs
        /// InitializeClassObject first.
        /// </summary>
        public List<QUEUE_TABLE> Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams)
        {
            DataTable oDealInfoDt = null;
            List<QUEUE_TABLE> lstDeals = null;



            try
            {
                lstDeals = new List<QUEUE_TABLE>();
                // A run that set them before keeps its own; a call on its own takes the request's and their configuration.
                oInterfaceParams = oInterfaceParams ?? I_InterfaceParams;
                oConfig_Data = oConfig_Data ?? Get_Config_Data(I_InterfaceParams);
                foreach (var Product_Code in I_InterfaceParams.Product_Code.Split(':'))
                {
                    oDealInfoDt = new DataTable("MyDummy");
                    // The logger is named after the whole joined code list, not the current code.
                    InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(':','_'), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);

                    if (oDBHelper.GetDealNosForFileGeneration("", I_InterfaceParams.Template_Code, I_InterfaceParams.Event_Code, I_InterfaceParams.Home_Entity_ID.ToString(), I_InterfaceParams.Export_Pending_Flag, Product_Code, I_InterfaceParams.Product_Type, I_InterfaceParams.Deal_No, oConfig_Data.CONFIG_ENABLETIMEZONE, I_InterfaceParams.BusinessDate, oInterfaceParams.UseCutOffTime, oInterfaceParams.Cutofftime, oConfig_Data.CONFIG_TRADING_END_TIME, oConfig_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE, I_InterfaceParams.IsAllEntityFlag, I_InterfaceParams.App_UID, I_InterfaceParams.CSVMappedEntityIDs, I_InterfaceParams.InterfaceType, oConfig_Data.CONFIG_INTERFACE_METHOD, oConfig_Data.Config_UseProductWiseStoredProcedure, I_InterfaceParams.InterfaceDealType, I_InterfaceParams.EventBasedInterfaceYN, false, "", ref oDealInfoDt))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, oDealInfoDt.Rows.Count.ToString() + "  deals found. ");
                        // Each deal row is mapped onto a QUEUE_TABLE item and added to the
                        // combined list.
                        foreach (QUEUE_TABLE oQueueData in oDealInfoDt.ToList<QUEUE_TABLE>())
                        {
                            lstDeals.Add(oQueueData);
                        }
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "No deals found.");
                    }

                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while Get_Deals_For_Message_Generation : " + ex.ToString());
            }
            finally
            {
                oLogger = null;
            }

            return lstDeals;
        }

        /// <summary>
        /// Writes the trailer of a bulk file. When the file exists, FOOTER_ROW_COUNT in the
        /// template's third line (index 2) is replaced by RowCount, or RowCount is added on a new
        /// line when the marker is absent, and the result is appended after a line ending. Footer
        /// "TRL|FOOTER_ROW_COUNT" with "5" gives "TRL|5". Without an existing file, or in per-deal
        /// mode, the whole template is written unchanged, and no tags are substituted here.
        /// </summary>
        private void ReplaceTags(string RowCount)
        {
            string strTargetContent = string.Empty;
            string FOOTER_ROW_COUNT = string.Empty;

            try
            {
                FOOTER_ROW_COUNT = "FOOTER_ROW_COUNT";

                if (Documnet_Generation_Type == "Y")
                {
                    // Splitting on \r\n, \n or \r lets a template saved with any line ending work;
                    // when the file exists, the template needs at least three lines.
                    string[] messages = Regex.Split(oIntMap_Settings.sourceFileContent, @"\r?\n|\r");

                    if (File.Exists(TargetFileName))
                    {
                        strTargetContent = messages[2];
                        if (strTargetContent.Contains(FOOTER_ROW_COUNT))
                        {
                            strTargetContent = strTargetContent.Replace(FOOTER_ROW_COUNT, RowCount);
                        }
                        else
                        {
                            strTargetContent = strTargetContent + Environment.NewLine.ToString() + RowCount;
                        }
                    }
                    else
                    {
                        strTargetContent = oIntMap_Settings.sourceFileContent;
                    }
                }
                else
                {
                    strTargetContent = oIntMap_Settings.sourceFileContent;
                }
                // Nothing is written when the template is blank.
                if (!string.IsNullOrEmpty(Strings.Trim(oIntMap_Settings.sourceFileContent)))
                {
                    TargetFileContent = strTargetContent;
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Document Generation type : " + Documnet_Generation_Type, oIntMap_Settings.Debug_Flag_YN);
                    switch (Documnet_Generation_Type)
                    {
                        case "N":
                            File.WriteAllText(TargetFileName, strTargetContent);
                            break;
                        case "Y":
                            if (File.Exists(TargetFileName))
                            {
                                File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                File.AppendAllText(TargetFileName, strTargetContent);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strTargetContent))
                                {
                                    File.WriteAllText(TargetFileName, strTargetContent);
                                }
                                else
                                {
                                    File.WriteAllText(TargetFileName, strTargetContent);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the current deal's message from the template and writes it. Per-deal mode uses
        /// the whole template and overwrites the file. Bulk mode uses the template's second line as
        /// the record line and prepends the first line as a header only for a new file. Each append
        /// removes the old count line, adds the record and writes the new count, so the file ends
        /// with header, records, count. With line ending "\r\n" and template lines "H" and "R[X]",
        /// X=1 gives "H\r\nR1\r\n1", and X=2 then gives "H\r\nR1\r\nR2\r\n2".
        /// </summary>
        private void ReplaceTags(ref int RecordCount)
        {
            string TargetContent = string.Empty;
            try
            {


                if (Documnet_Generation_Type == "Y")
                {
                    // Any line-ending style in the template splits correctly; bulk mode needs at
                    // least two template lines.
                    string[] messages = Regex.Split(oIntMap_Settings.sourceFileContent, @"\r?\n|\r");


                    if (File.Exists(TargetFileName))
                    {
                        TargetContent = messages[1];
                    }
                    else
                    {
                        // A new bulk file starts with the template's header line and the line
                        // ending before the first record.
                        TargetContent = messages[0] + oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER;
                        TargetContent = TargetContent + messages[1];
                    }
                }
                else
                {
                    TargetContent = oIntMap_Settings.sourceFileContent;
                }
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    // Each distinct tag text is replaced everywhere in the message by its value.
                    // Strings.Replace compares exactly here, so the tag text must match the
                    // template's case.
                    TargetContent = Strings.Replace(TargetContent, dr["TAGS"].ToString(), Convert.ToString(dr["TAG_VALUE"]));
                }
                // A blank template writes nothing and leaves TargetFileContent empty.
                if (!string.IsNullOrEmpty(Strings.Trim(oIntMap_Settings.sourceFileContent)))
                {
                    TargetFileContent = TargetContent;
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Document Generation type : " + Documnet_Generation_Type, oIntMap_Settings.Debug_Flag_YN);
                    switch (Documnet_Generation_Type)
                    {
                        case "N":
                            System.IO.File.WriteAllText(TargetFileName, TargetContent);
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "File generated '" + TargetFileName + "' successfully.");
                            break;
                        case "Y":
                            if (File.Exists(TargetFileName))
                            {
                                string strReadText = string.Empty;
                                strReadText = File.ReadAllText(TargetFileName);
                                // Cuts the file at its last line ending, removing the previous
                                // count line; the existing file must contain that line ending for
                                // Substring to succeed.
                                File.WriteAllText(TargetFileName, strReadText.Substring(0, strReadText.LastIndexOf(oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER)));
                                File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                File.AppendAllText(TargetFileName, TargetContent);
                                // The count goes up before it is written, so after the first deal
                                // the trailer reads 1.
                                RecordCount = RecordCount + 1;
                                File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                File.AppendAllText(TargetFileName, RecordCount.ToString());
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(TargetContent))
                                {
                                    File.WriteAllText(TargetFileName, TargetContent);
                                    RecordCount = RecordCount + 1;
                                    File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    File.AppendAllText(TargetFileName, RecordCount.ToString());
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                                }
                                else
                                {
                                    // An empty record line still gets a record number and an extra
                                    // trailing line ending.
                                    File.WriteAllText(TargetFileName, TargetContent);
                                    RecordCount = RecordCount + 1;
                                    File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    File.AppendAllText(TargetFileName, RecordCount.ToString());
                                    File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                                }
                            }
                            break;
                    }
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Output interface message : " + TargetFileContent, oIntMap_Settings.Debug_Flag_YN);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fails the deal on the first tag whose datatype is an empty string, after writing
        /// "&lt;tag&gt; Tag Not Found" into its value. Such rows matched neither a computed type
        /// nor column metadata. FormatTagInfoDatatable has already turned any null or DBNull
        /// datatype into an empty string, which is why the filter finds them.
        /// </summary>
        public void InsertTagNotFoundMessageInTagsInfoDt()
        {
            DataRow[] assignedDataRows = null;
            try
            {
                if (dtTags_Info != null && dtTags_Info.Rows.Count > 0)
                {
                    assignedDataRows = dtTags_Info.Select("TAGS_DATATYPE=''");
                    if (assignedDataRows.Length > 0)
                    {
                        foreach (DataRow dr in assignedDataRows)
                        {
                            dr["Tag_VALUE"] = dr["TAGS"].ToString() + " Tag Not Found";
                            dr.AcceptChanges();
                            throw new Exception(dr["TAGS"].ToString() + " Tag Not Found");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an output file name for a given mapping. The timestamp is the business date when
        /// the time-zone option is "Y", and the current time plus intOffset hours otherwise.
        /// Per-deal names are Product_Template_Event_Deal_ddMMyyyy_HHmmss.ext, except in the first
        /// two interface-type cases: when Local_File_Name is set, they use it upper-cased plus
        /// yyyyMMddHHmmss, and otherwise the second one drops the deal number. Bulk names use
        /// yyyyMMddHHmmss and no deal number.
        /// </summary>
        public string Get_Target_FileName(INTMAP_Settings oIntMap, int intOffset)
        {
            string strTargetFileName = string.Empty;
            DateTime dtServerTime = new DateTime();
            switch (oConfig_Data.CONFIG_ENABLETIMEZONE)
            {
                case "Y":
                    // A business date without a time part gives 000000 as the time in the name.
                    dtServerTime = Convert.ToDateTime(oInterfaceParams.BusinessDate);
                    break;
                default:
                    dtServerTime = DateTime.Now.AddHours(intOffset);
                    break;

            }

            if (Documnet_Generation_Type == "N")
            {
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        if (oIntMap.Local_File_Name.Trim() != "")
                        {
                            strTargetFileName = oIntMap.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        break;
                    case "INSTRUMENT":
                        if (oIntMap_Settings.Local_File_Name.Trim() != "")
                        {
                            strTargetFileName = oIntMap.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        break;
                    case "MUREX":
                        strTargetFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        break;
                    default:
                        strTargetFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        break;
                }
            }
            else
            {
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        if (oIntMap.Local_File_Name != "")
                        {
                            strTargetFileName = oIntMap.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        break;
                    case "INSTRUMENT":
                        if (oIntMap.Local_File_Name != "")
                        {
                            strTargetFileName = oIntMap.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        }
                        break;
                    case "MUREX":
                        strTargetFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        break;
                    default:
                        strTargetFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                        break;

                }
            }
            return strTargetFileName;
        }

        /// <summary>
        /// Same naming rules for the current mapping in oIntMap_Settings, used per deal by
        /// GenerateDocument. Here, bulk names without Local_File_Name are just
        /// Product_yyyyMMddHHmmss.ext, without the template code.
        /// </summary>
        public string Get_Target_FileName(int intOffset)
        {
            DateTime dtServerTime = new DateTime();
            string strTargetFileName = string.Empty;

            switch (oConfig_Data.CONFIG_ENABLETIMEZONE)
            {
                case "Y":
                    dtServerTime = Convert.ToDateTime(oInterfaceParams.BusinessDate);
                    break;
                default:
                    dtServerTime = DateTime.Now.AddHours(intOffset);
                    break;

            }

            if (Documnet_Generation_Type == "N")
            {
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        if (oIntMap_Settings.Local_File_Name.Trim() != "")
                        {
                            strTargetFileName = oIntMap_Settings.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap_Settings.Product_Code + "_" + oIntMap_Settings.Template_Code + "_" + oIntMap_Settings.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        break;
                    case "INSTRUMENT":
                        if (oIntMap_Settings.Local_File_Name.Trim() != "")
                        {
                            strTargetFileName = oIntMap_Settings.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap_Settings.Product_Code + "_" + oIntMap_Settings.Template_Code + "_" + oIntMap_Settings.Event_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        break;
                    case "MUREX":
                        strTargetFileName = oIntMap_Settings.Product_Code + "_" + oIntMap_Settings.Template_Code + "_" + oIntMap_Settings.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        break;
                    default:
                        strTargetFileName = oIntMap_Settings.Product_Code + "_" + oIntMap_Settings.Template_Code + "_" + oIntMap_Settings.Event_Code + "_" + STP_Deal_No + "_" + dtServerTime.ToString("ddMMyyyy") + "_" + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        break;

                }
            }
            else
            {
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        if (oIntMap_Settings.Local_File_Name != "")
                        {
                            strTargetFileName = oIntMap_Settings.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap_Settings.Product_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        break;
                    case "INSTRUMENT":
                        if (oIntMap_Settings.Local_File_Name != "")
                        {
                            strTargetFileName = oIntMap_Settings.Local_File_Name.ToUpper() + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        else
                        {
                            strTargetFileName = oIntMap_Settings.Product_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        }
                        break;
                    case "MUREX":
                        strTargetFileName = oIntMap_Settings.Product_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        break;
                    default:
                        strTargetFileName = oIntMap_Settings.Product_Code + "_" + dtServerTime.ToString("yyyyMMdd") + dtServerTime.ToString("HHmmss") + "." + oIntMap_Settings.Output_File_Extension;
                        break;

                }
            }
            return strTargetFileName;
        }

        /// <summary>
        /// Writes the heart beat for InterfaceName in HEART_BEAT mode only; other modes do nothing.
        /// Failures and exceptions are logged instead of thrown.
        /// </summary>
        private void Update_HeartBeat_Status(string InterfaceName)
        {
            try
            {
                if (oConfig_Data.CONFIG_INTERFACE_METHOD.ToUpper() == FGM_HEART_BEAT)
                {
                    if (oDBHelper.DB_Update_Heart_Beat_Status(InterfaceName, oInterfaceParams.App_UID))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Heart beat staus updated at " + DateTime.Now.ToString());
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Heart beat staus failed to update :  " + DateTime.Now.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error While updating heart beat status . " + ex.ToString());
            }
        }
        /// <summary>
        /// Replaces the rounding table with an empty one holding Currency and Rounding columns.
        /// GetCurrencyRounding's CURRENCY and ROUNDING still match them, because DataTable column
        /// names are looked up without regard to case.
        /// </summary>
        public void InsertCcyRoundingInDatatable()
        {
            try
            {
                CcyRoundingValues = new DataTable();
                DataTable dt = CcyRoundingValues;
                dt.Columns.Add("Currency");
                dt.Columns.Add("Rounding");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the current output through the mapping's channel and reports success. E-mail and
        /// FTP go through their exporter classes with TargetFileContent and TargetFileName, and
        /// HARDDRIVE copies the file into Export_File_Path. The remaining listed channels, like
        /// unknown ones, return false. Exceptions are logged and give false.
        /// </summary>
        public bool Export_File()
        {
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Export Channel : " + oIntMap_Settings.Export_Channel_Id.ToString().ToUpper());
                bool Export_File = false;
                switch (oIntMap_Settings.Export_Channel_Id.ToString().ToUpper())
                {
                    case "E-MAIL":
                        try
                        {
                            EmailExport oEmail = new EmailExport();
                            if (oEmail.Export(oIntMap_Settings, TargetFileContent, TargetFileName))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while email sending...." + ex.ToString());
                            return false;
                        }
                    case "FTP":
                        try
                        {
                            FTPExport oFTP = new FTPExport(oLogger);
                            if (oFTP.Export(oIntMap_Settings, TargetFileContent, TargetFileName))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while email sending...." + ex.ToString());
                            return false;
                        }
                    case "HARDDRIVE":
                        // Hard-drive export needs an existing export folder; otherwise the result
                        // is false.
                        if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString()))
                        {
                            try
                            {
                                switch (Documnet_Generation_Type)
                                {
                                    case "N":
                                        // Per-deal mode copies the output file, overwriting any
                                        // file of that name in the export folder.
                                        File.Copy(TargetFileName, oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName), true);
                                        break;
                                    case "Y":
                                        if (File.Exists(TargetFileName))
                                        {
                                            string strsourceString = string.Empty;
                                            // Bulk mode rewrites the file through a sibling named
                                            // with "_01" before the extension, so "A_1.csv" goes
                                            // through "A_1_01.csv" and every line ends with the
                                            // configured line ending.
                                            strsourceString = oIntMap_Settings.Output_Directory_Path + "\\" + Path.GetFileNameWithoutExtension(TargetFileName) + "_01" + Path.GetExtension(TargetFileName);

                                            if (File.Exists(strsourceString))
                                            {
                                                try
                                                {
                                                    File.Delete(strsourceString);
                                                }
                                                catch(Exception ex)
                                                {

                                                }
                                            }
                                            FileStream fs = File.Create(strsourceString);
                                            // Writing an empty byte array leaves the new file
                                            // empty.
                                            byte[] title = new UTF8Encoding(true).GetBytes("");
                                            fs.Write(title, 0, title.Length);
                                            fs.Close();
                                            // Each line is written back followed by the configured
                                            // line ending, the last line included, which turns
                                            // mixed line endings into one kind.
                                            foreach (var line in File.ReadAllLines(TargetFileName))
                                            {
                                                File.AppendAllText(strsourceString, line + oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                            }
                                            if (File.Exists(TargetFileName))
                                            {
                                                try
                                                {
                                                    File.Delete(TargetFileName);
                                                }
                                                catch (Exception ex)
                                                {

                                                }
                                            }
                                            // The rewritten copy takes the original name and is
                                            // copied to the export folder with overwrite. Then, if
                                            // the archive folder exists, the file moves there, so
                                            // it no longer sits in the output folder.
                                            File.Move(strsourceString, TargetFileName);
                                            File.Copy(TargetFileName, oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName), true);
                                            if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                            {
                                                File.Move(TargetFileName, oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" + Path.GetFileName(TargetFileName));
                                            }
                                        }
                                        break;
                                }

                                // Success is judged by the exported copy existing in the export
                                // folder.
                                if (File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName)))
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "File '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName) + "' export successfully.");
                                    Export_File = true;
                                }
                                else
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Error_log, "File '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName) + "' export failed.");
                                    Export_File = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while export file to harddrive  : " + ex.ToString());
                                Export_File = true;
                            }

                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Export directory '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString() + "' does not exists.");
                            Export_File = false;
                        }
                        break;
                    // These channels have no export step here, so the result stays false.
                    case "MQSERIES":

                        break;
                    case "HTTP POST":
                        break;
                    case "SONICMQ":
                        break;
                    case "BRARARIA API":
                        break;
                    case "BRARARIA SSL API":
                        break;
                    case "DRADANOR":
                        break;
                }
                return Export_File;

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error While Export_File to channel : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends an alert mail unless the alert setting is "N". It uses the mail setup named
        /// "EMAIL_" plus the upper-cased template code for the home entity and product. The sender
        /// address doubles as SMTP user, the event description becomes the subject, and errors are
        /// logged.
        /// </summary>
        private void sendEmail(string content, Config_Data oConfig_Data, bool IsExported)
        {
            string EmailBody = String.Empty;
            PelroRioEmailTemplateDetails oPelroRioEmail = null;

            try
            {
                if (oConfig_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper() == "N")
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email alert config value : " + oConfig_Data.CONFIG_Send_Email_Alert_From_Interface.ToUpper());
                    return;
                }

                oPelroRioEmail = new PelroRioEmailTemplateDetails("EMAIL_" + oInterfaceParams.Template_Code.ToString().ToUpper(), oInterfaceParams.Home_Entity_ID, oInterfaceParams.Product_Code);

                if (oPelroRioEmail == null)
                {
                    oLogger.WriteLog(Core_Log.LogType.Critical_log, "Email setup not found for template code : EMAIL_" + oInterfaceParams.Template_Code);
                    return;
                }

                string strReceiver = oPelroRioEmail.DefaultMailToAddress;
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "ToEmailId : " + strReceiver);
                if (IsExported)
                {
                    EmailBody = content;
                }
                else
                {
                    EmailBody = "";
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "EmailBody : " + EmailBody);

                EmailExport oEmailExp = new EmailExport();
                if (SendTooleMail(oLogger, oInterfaceParams.Home_Entity_ID.ToString(), oPelroRioEmail.OutgoingMailServerName, oPelroRioEmail.OutgoingMailServerPort, oPelroRioEmail.DefaultMailSenderAddress, oPelroRioEmail.DefaultMailSenderPassword, oPelroRioEmail.DefaultMailToAddress, oPelroRioEmail.DefaultMailSenderAddress, oPelroRioEmail.EventDescription, "", false, oPelroRioEmail.SenderDisplayName, "", "", false, "", oPelroRioEmail.SSLEnabled))
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Email send successfully for: " + STP_Deal_No + " ");
                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while sending email." + ex.ToString());
            }

        }

        /// <summary>
        /// Sends one mail and returns true only when SmtpClient.Send completes. Server, port,
        /// recipient and sender must be non-blank; a failed check is thrown and caught, giving
        /// false. A footer line is appended, To and CC accept comma-separated lists, and the
        /// password is decrypted with the server name as key. The per-entity anonymous setting
        /// chooses default credentials over the given ones. The method also replaces oLogger with
        /// the logger passed in.
        /// </summary>
        public bool SendTooleMail(Logger logger, string EntityID, string MailServerName, string MailServerPort, string MailServerUser, string MailServerPassword, string ToUser, string FromUser, string MailSubject, string MailMessage, bool IsBodyHtml, string DisplayName = "", string CCUser = "", string BCCUser = "", bool AsAttachment = false, string FilePath = "", bool SSLEnabled = true)
        {
            bool flag = false;
            oLogger = logger;

            try
            {
                string SmtpServer = "";
                SmtpServer = MailServerName;
                string smtpUser = MailServerUser;
                string smtpPass = MailServerPassword;

                // A null argument here makes Trim throw, which is also caught and gives false.
                if (string.IsNullOrEmpty(MailServerName.Trim()))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Mail server name not found : ");
                    flag = false;
                    throw new Exception("Mail server name not found");
                }
                if (string.IsNullOrEmpty(MailServerPort.Trim()))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Mail server port not found : ");
                    flag = false;
                    throw new Exception("Mail server port not found");
                }
                if (string.IsNullOrEmpty(ToUser.Trim()))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Receiver not found : ");
                    flag = false;
                    throw new Exception("Receiver not found");
                }
                if (string.IsNullOrEmpty(FromUser.Trim()))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Sender not found : ");
                    flag = false;
                    throw new Exception("Sender not found");
                }
                MailMessage = MailMessage + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + "This email is automatically generated by system. Please do not reply.";
                System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();
                mailMessage.Subject = MailSubject;
                // In attachment mode the body is plain text; otherwise IsBodyHtml decides, and
                // HTML bodies are HTML-decoded first.
                if (AsAttachment)
                {
                    mailMessage.Body = MailMessage;
                    mailMessage.IsBodyHtml = false;
                }
                else
                {
                    mailMessage.IsBodyHtml = IsBodyHtml;
                    if (IsBodyHtml)
                    {
                        mailMessage.Body = System.Web.HttpUtility.HtmlDecode(MailMessage);
                    }
                    else
                    {
                        mailMessage.Body = MailMessage;
                    }
                }
                mailMessage.From = new System.Net.Mail.MailAddress(FromUser, "FIConnect Support");
                if (!string.IsNullOrEmpty(ToUser.ToString()))
                {
                    // Empty entries are skipped, so a trailing comma is harmless. An entry of only
                    // spaces trims to empty, MailAddress throws and the method returns false.
                    string[] toAddresses = ToUser.Split(Convert.ToChar(","));
                    for (int u = 0; u <= toAddresses.Length - 1; u++)
                    {
                        if (!string.IsNullOrEmpty(toAddresses[u].ToString()))
                        {
                            mailMessage.To.Add(new System.Net.Mail.MailAddress(toAddresses[u].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(CCUser.ToString()))
                {
                    string[] toCCAddresses = CCUser.Split(Convert.ToChar(","));
                    for (int u = 0; u <= toCCAddresses.Length - 1; u++)
                    {
                        if (!string.IsNullOrEmpty(toCCAddresses[u].ToString()))
                        {
                            mailMessage.CC.Add(new System.Net.Mail.MailAddress(toCCAddresses[u].Trim()));
                        }
                    }
                }

                // A blank password is left as is; a filled one is decrypted with the server name
                // as key.
                if (MailServerPassword.Trim() != "")
                {
                    smtpPass = DecryptPassword(MailServerName, MailServerPassword);
                }
                try
                {
                    SmtpClient smtp = new SmtpClient();
                    PelroRioConfigurationProviderService service = new PelroRioConfigurationProviderService();
                    string anonymousAuthentication = "";
                    // EntityID must be numeric for Convert.ToInt32. A Y or YES value, in any case,
                    // uses the process's default credentials.
                    anonymousAuthentication = service.GetTextValue("MIFID_SMTP_Anonymous_Authentication_YN", Convert.ToInt32(EntityID));
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Anonymous_Authentication_YN : " + anonymousAuthentication);
                    if (anonymousAuthentication.ToUpper() == "Y" | anonymousAuthentication.ToUpper() == "YES")
                    {
                        smtp.UseDefaultCredentials = true;
                    }
                    else
                    {
                        smtp.Credentials = new System.Net.NetworkCredential(smtpUser, smtpPass);
                    }
                    smtp.Host = SmtpServer;
                    if (SSLEnabled)
                    {
                        smtp.EnableSsl = true;
                    }
                    else
                    {
                        smtp.EnableSsl = false;
                    }
                    if (!string.IsNullOrEmpty(MailServerPort))
                    {
                        // The port is parsed from trimmed text, so " 25 " works, while non-numeric
                        // text throws into the outer catch.
                        smtp.Port = Convert.ToInt32(MailServerPort.Trim());
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Trying mail sending...");
                    smtp.Send(mailMessage);
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Mail sent successfully.");
                    flag = true;
                }
                catch (SmtpException smtpEx)
                {
                    // SMTP failures are logged at debug level and give false.
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendEmail smtpex exception : " + System.Environment.NewLine + smtpEx.ToString());
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendToolEmail exception : " + System.Environment.NewLine + ex.ToString());
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Builds the file-monitor row for the current deal from the shared state: deal numbers,
        /// mapping ids, creator, client address and output path. The message text is stored only
        /// when the save setting is "Y". A blank Deal_Entity_ID uses the home entity; a non-numeric
        /// one throws, and the exception is rethrown with the original text as its message.
        /// </summary>
        private FXC_TELVODEX_Interface_File_Monitor Fill_FXC_File_Monitor()
        {
            try
            {
                FXC_TELVODEX_Interface_File_Monitor oTableData = new FXC_TELVODEX_Interface_File_Monitor();
                oTableData.FIM_Deal_No = STP_Deal_No;
                oTableData.FIM_Leg_Deal_No = Leg_Deal_No;
                oTableData.FIM_Active_YN = "Y";
                oTableData.FIM_File_Type = "Data";
                oTableData.FIM_Template_ID = oIntMap_Settings.Template_Id;
                oTableData.FIM_Event_ID = oIntMap_Settings.Event_Id;
                oTableData.FIM_File_Creation_Mode = "System";
                oTableData.FIM_File_Sent_By = oIntMap_Settings.File_Sent_By;
                oTableData.FIM_File_Sent_To = oIntMap_Settings.File_Sent_To;
                oTableData.FIM_Created_By = oInterfaceParams.App_UID;
                oTableData.FIM_IP_Address = getClientIPAddress();
                oTableData.FIM_OutputFile_Path = TargetFileName;
                if (oConfig_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "Y")
                {
                    oTableData.FIM_Trade_Export_Message = TargetFileContent;
                }
                else
                {
                    oTableData.FIM_Trade_Export_Message = "";
                }
                if (Deal_Entity_ID.Trim() != "")
                {
                    oTableData.FIM_Entity_ID = Convert.ToInt32(Deal_Entity_ID);
                }
                else
                {
                    oTableData.FIM_Entity_ID = oInterfaceParams.Home_Entity_ID;
                }
                oTableData.FIM_Product_ID = oIntMap_Settings.Product_Id;
                return oTableData;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Per-deal counterpart of ExportBulkFile. It records the written file as FILEGENERATED
        /// and, only when Auto_Export_YN is exactly "Y", exports it. It then sets status "I" and
        /// the exporter, records FILEEXPORT and applies the same tri-state markers ("Y" before, "P"
        /// after success, "N" after failure). A missing output file is logged as a warning and
        /// nothing is recorded. Exceptions go back to GenerateDocument after logging.
        /// </summary>
        private void ExportFile()
        {
            try
            {
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Inside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
                FXC_TELVODEX_Interface_File_Monitor oTableData = new FXC_TELVODEX_Interface_File_Monitor();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Export process start for file " + TargetFileName + ".");
                if (File.Exists(TargetFileName))
                {
                    oTableData = new FXC_TELVODEX_Interface_File_Monitor();
                    oTableData = Fill_FXC_File_Monitor();
                    if (oTableData == null)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "File Monitor structure blank.");
                        return;
                    }
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Monitor table insert update structure : " + SerializeToString(oTableData), oIntMap_Settings.Debug_Flag_YN);
                    // oTableData is passed by reference, so the helper can update it before the
                    // later status calls use it.
                    if (oDBHelper.DB_File_Monitor(CONST_FILEGENERATED, ref oTableData, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                    {
                        oLogger.LogDebugMessage("Auto export flag  value  : " + oIntMap_Settings.Auto_Export_YN);
                        // Here auto export needs exactly upper-case "Y", while the bulk path stops
                        // only on "N".
                        if (oIntMap_Settings.Auto_Export_YN == "Y")
                        {
                            oLogger.LogDebugMessage("Auto export " + oInterfaceParams.Product_Code.ToUpper() + "_UseTriStateOptionExport value  : " + oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper());
                            if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                            {
                                oTableData.FIM_Misc3 = "Y";
                                if (oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref oTableData, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                {
                                    return;
                                }
                            }
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to " + oIntMap_Settings.Export_Channel_Id + " Start...");
                            if (Export_File())
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exported successfully.");
                                // Per-deal exports get status "I"; bulk exports get "E".
                                oTableData.FIM_Status = "I";
                                oTableData.FIM_File_Exported_By = oInterfaceParams.App_UID;
                                if (oDBHelper.DB_File_Monitor(CONST_FILEEXPORT, ref oTableData, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                {
                                    // The audit row prefers the archived copy and falls back to
                                    // the output path, as in ExportBulkFile.
                                    if (oConfig_Data.CONFIG_Email_Service_Call_From_Interface == "Y")
                                    {
                                        try
                                        {
                                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call begin..");
                                            if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                            {
                                                if (File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path +"\\"+ Path.GetFileName(TargetFileName)))
                                                {
                                                    if (oDBHelper.DB_Bulk_File_Monitor_Email_Audit(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" + Path.GetFileName(TargetFileName), oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                                    {
                                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                                    }
                                                    else
                                                    {
                                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                                    }
                                                }
                                                else if (File.Exists(TargetFileName))
                                                {
                                                    if (oDBHelper.DB_Bulk_File_Monitor_Email_Audit(TargetFileName, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                                    {
                                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                                    }
                                                    else
                                                    {
                                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service error : " + ex.ToString());
                                        }
                                        finally
                                        {
                                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email service call end..");
                                        }
                                    }
                                }

                                if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                                {
                                    oTableData.FIM_Misc3 = "P";
                                    if (oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref oTableData, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                    {
                                        return;
                                    }
                                }

                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' failed to export.");
                                if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                                {
                                    oTableData.FIM_Misc3 = "N";
                                    if (oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref oTableData, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                    {
                                        return;
                                    }
                                }
                            }
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End...");
                        }
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "File Monitor Entry Failed.");
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Warning_Log, "Output file '" + TargetFileName + "' does not exists.");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End with error...");
                throw ex;
            }
            finally
            {
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Outside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
            }
        }

        #region Static Methods

        /// <summary>
        /// Returns the named cell as an int. It gives 0 when the row is null or empty or the text
        /// is not a whole number, such as "12.5" or an empty cell; a missing column throws from the
        /// indexer.
        /// </summary>
        public static int Get_Int_Record_Value(DataRow dr, string fieldname)
        {
            int iReturn = 0;
            if (dr != null)
            {
                if (dr.ItemArray.Length > 0)
                {
                    int.TryParse(dr[fieldname].ToString(), out iReturn);
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Same as the name-based overload, but by column position.
        /// </summary>
        public static int Get_Int_Record_Value(DataRow dr, int index)
        {
            int iReturn = 0;
            if (dr != null)
            {
                if (dr.ItemArray.Length > 0)
                {
                    int.TryParse(dr[index].ToString(), out iReturn);
                }
            }
            return iReturn;
        }
        #endregion

        #region Document and POST/PUSH Garbage Methods
        #region Format DB Tags
        /// <summary>
        /// Trims the datatype and formatting values of every tag row. GetFormattedString turns null
        /// and DBNull into empty strings, which the not-found check later matches.
        /// </summary>
        public void FormatTagInfoDatatable()
        {
            try
            {
                foreach (DataRow row in dtTags_Info.Rows)
                {
                    row["TAGS_DATATYPE"] = GetFormattedString(row["TAGS_DATATYPE"], true);
                    row["TAG_FORMATTING_VALUE"] = GetFormattedString(row["Tag_formatting_value"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts any value to trimmed text; null and DBNull give an empty string.
        /// </summary>
        public static string GetFormattedString(object stringvalue, bool upperFlag = false)
        {
            try
            {
                return Convert.ToString(stringvalue).Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Formats a number tag whose formatting value is numeric as a grouped integer part plus
        /// exactly that many decimals, truncating rather than rounding. "1234567.891" with "2"
        /// gives "1,234,567.89" under a culture grouping by three. Values without '.' are left
        /// untouched, as are rows whose formatting value is not numeric.
        /// </summary>
        public void FormatNumericTag(ref DataRow numericTagRow)
        {
            try
            {
                if (numericTagRow["Tag_Value"] != DBNull.Value && Information.IsNumeric(numericTagRow["Tag_FORMATTING_Value"]))
                {
                    if (numericTagRow["Tag_Value"].ToString().Contains("."))
                    {
                        numericTagRow["Tag_Value"] = (Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericTagRow["Tag_Value"]))) + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericTagRow["Tag_Value"]), Convert.ToInt32(numericTagRow["Tag_FORMATTING_Value"]))));


                    }
                    else
                    {
                        numericTagRow["Tag_Value"] = numericTagRow["Tag_Value"];
                    }
                }
                numericTagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// For formatting values RATE, ALT and DEP (any case), the value is re-formatted without
        /// group separators using the rounding GetCurrencyRounding finds for that code, and true is
        /// returned. Otherwise the row is untouched and the result is false.
        /// </summary>
        public bool CheckIfFormattingOnCurrency(ref DataRow tagRow)
        {
            try
            {
                string currency = Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]).ToUpper();
                if (currency == "RATE" || currency == "ALT" || currency == "DEP")
                {
                    tagRow["Tag_Value"] = FormatNumericTag(Convert.ToString(tagRow["TAG_VALUE"]), Convert.ToString(Convert.ToInt32(GetCurrencyRounding(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"].ToString().ToUpper())))));
                    tagRow.AcceptChanges();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the part before the first '.', with commas removed and group separators added
        /// back through FileGenNumberFormat; "1,234.5" gives "1,234" under a culture grouping by
        /// three. "0" and empty text come back unchanged, and text that is not a number gives an
        /// empty string.
        /// </summary>
        public static object GetFormattedIntegerPart(string tagToFormat)
        {
            object empty = null;
            try
            {
                if (tagToFormat.Contains("."))
                {
                    tagToFormat = (Strings.Mid(tagToFormat, 1, Strings.InStr(tagToFormat, ".") - 1));
                }

                tagToFormat = Strings.Replace(tagToFormat, ",", "");
                if (!string.IsNullOrEmpty(tagToFormat))
                {
                    if (tagToFormat != "0")
                    {
                        return Strings.Format(Convert.ToDouble(tagToFormat), FileGenNumberFormat);
                    }
                    return tagToFormat;
                }
                return tagToFormat;

            }
            catch (Exception ex)
            {
                empty = "";
            }

            return empty;
        }

        /// <summary>
        /// Returns '.' plus exactly roundingValue decimals, cut or padded with zeros, never
        /// rounded: ("1.5", 3) gives ".500" and ("1.23456", 2) gives ".23". Without a '.', a
        /// non-zero rounding gives that many zeros, such as ".00" for 2. A rounding of 0 gives an
        /// empty string, and so do errors.
        /// </summary>
        public object GetFormattedFractionalPart(string tagToFormat, int roundingValue)
        {
            try
            {
                if (tagToFormat.Contains(".") && (roundingValue != 0))
                {
                    return Strings.Mid(Strings.Trim(tagToFormat), Strings.InStr(Strings.Trim(tagToFormat), "."), roundingValue + 1).PadRight(roundingValue + 1, '0');
                }

                if (roundingValue != 0)
                {
                    return "." + (Strings.StrDup(roundingValue, "0"));
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }

        }

        /// <summary>
        /// Joins the integer and fractional parts and strips group separators, so ("1234.5", "2")
        /// gives "1234.50". An empty value gives an empty string, and a non-numeric rounding
        /// throws.
        /// </summary>
        public string FormatNumericTag(string numericValue, string roundingValue)
        {
            string returnString = string.Empty;
            try
            {
                if (numericValue != string.Empty)
                {
                    returnString = (Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericValue))));
                    returnString = (returnString + GetFormattedFractionalPart(Convert.ToString(numericValue), Convert.ToInt32(roundingValue)));
                    returnString = returnString.Replace(",", "");
                }
                return returnString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the rounding stored for a currency code. A code with no row is returned as the
        /// rounding itself when it is numeric, so "4" gives "4".
        /// </summary>
        public string GetCurrencyRounding(string ccy)
        {
            DataRow[] ccyInfo = null;
            try
            {
                ccyInfo = CcyRoundingValues.Select("CURRENCY='" + ccy + "'");
                if (ccyInfo.Length > 0)
                {
                    return ccyInfo[0]["ROUNDING"].ToString();
                }
                else
                {
                    if (Information.IsNumeric(ccy))
                    {
                        return ccy;
                    }
                    else
                    {
                        // With no rounding row and a non-numeric code, the rounding is 0.
                        return "0";
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Formats a date tag with its own formatting value, or with the master date format, such
        /// as "dd-MMM-yyyy", when that is empty. A value that cannot be read as a date throws and
        /// fails the deal.
        /// </summary>
        public void FormatDateTag(ref DataRow tagRow)
        {
            try
            {
                if (tagRow["Tag_Value"] != DBNull.Value && string.IsNullOrEmpty(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"])))
                {
                    tagRow["Tag_Value"] = Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), oConfig_Data.CONFIG_MASTER_DATE_FORMAT);
                }
                else
                {
                    tagRow["Tag_Value"] = Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]));
                }
                tagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Trims the tag table and then formats each filled value by datatype. Text types are kept,
        /// date types go to FormatDateTag and FLOAT, NUMERIC and DECIMAL go to FormatNumericTag.
        /// Anything else, including computed and member types, goes to FormattagAsperUserChoice
        /// when its formatting value is neither empty nor "0". Datatype names are compared exactly,
        /// so a lower-case type falls into that last group.
        /// </summary>
        public void FormatDbTagValues()
        {
            int rowNum = 0;
            try
            {
                FormatTagInfoDatatable();
                DataRow tagInfoRow;
                // The copy only drives the count; the live row at the same position is read and
                // changed, so the edits land in dtTags_Info.
                foreach (DataRow tagInfoDirtyRow in dtTags_Info.Copy().Rows)
                {
                    tagInfoRow = dtTags_Info.Rows[rowNum];
                    if (!string.IsNullOrEmpty(GetFormattedString(tagInfoRow["TAG_VALUE"])))
                    {

                        tagInfoRow["TAGS_DATATYPE"] = GetFormattedString((tagInfoRow["Tags_Datatype"]));
                        switch (tagInfoRow["TAGS_DATATYPE"].ToString())
                        {

                            case "VARCHAR":
                            case "NVARCHAR":
                            case "TEXT":
                                break;
                            case "DATE":
                            case "SMALLDATETIME":
                            case "DATETIME":
                                FormatDateTag(ref tagInfoRow);
                                break;
                            case "FLOAT":
                            case "NUMERIC":
                            case "DECIMAL":
                                FormatNumericTag(ref tagInfoRow);
                                break;
                            default:
                                if (!string.IsNullOrEmpty(GetFormattedString((tagInfoRow["Tag_formatting_value"]))) && GetFormattedString((tagInfoRow["Tag_formatting_value"])) != "0")
                                {
                                    FormattagAsperUserChoice(ref tagInfoRow);
                                }
                                break;

                        }
                    }
                    rowNum++;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Applies a user-chosen format. A non-numeric formatting value is treated as a date
        /// pattern such as "yyyyMMdd", and the value must then parse as a date; a numeric one goes
        /// through FormatNumericTag.
        /// </summary>
        public void FormattagAsperUserChoice(ref DataRow tagrow)
        {
            try
            {
                if (tagrow["TAG_VALUE"] != DBNull.Value)
                {
                    if (!Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        tagrow["TAG_VALUE"] = Strings.Format(Convert.ToDateTime(tagrow["TAG_VALUE"]), Convert.ToString(tagrow["TAG_FORMATTING_VALUE"]));
                        tagrow.AcceptChanges();
                    }
                    else if (Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        FormatNumericTag(ref tagrow);
                    }
                }
                tagrow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Evaluate UDF Tags
        /// <summary>
        /// Formats the database values first, then evaluates every row whose datatype is a computed
        /// type and stores the result as its value. Rows are evaluated in table order, so a
        /// computed tag that looks up another computed tag by name sees that value only if the
        /// other row came earlier.
        /// </summary>
        public void EvaluateUdfTags()
        {
            string FilegenTag = null;
            string FileGenTagFormattingValue = null;
            string FilegenTagDataType = null;
            try
            {
                FormatDbTagValues();
                foreach (DataRow drTag in dtTags_Info.Rows)
                {
                    if (drTag != null)
                    {

                        FilegenTag = GetFormattedString(drTag["TAGS_WITHOUT_BRACKETS"]);
                        FileGenTagFormattingValue = GetFormattedString(drTag["TAG_FORMATTING_VALUE"]);
                        FilegenTagDataType = GetFormattedString(drTag["TAGS_DATATYPE"]);
                        if (LstUdfTypes.Contains(FilegenTagDataType))
                        {
                            drTag["TAG_VALUE"] = GetTagvalue(FilegenTag, FilegenTagDataType, FileGenTagFormattingValue);
                            drTag.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region If Condition Evaluation
        /// <summary>
        /// Resolves one operand of an IF tag. Any operand whose trimmed text starts with "IF" is
        /// treated as a nested condition written with '#' separators, which are first turned into
        /// ':'; "IF#B_Y#E#2#Y#N" becomes "IF:B_Y:E:2:Y:N". Everything else goes to
        /// GetConditionTagValue.
        /// </summary>
        public string GetsplitTagValue(string tag)
        {
            try
            {
                if (tag.Trim().StartsWith("IF"))
                {
                    return EvaluateIfCondition(Strings.Replace(tag.Trim(), "#", ":"));
                }
                else
                {
                    return GetConditionTagValue(tag.Trim());
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lets sub-expressions be written with '#' inside a tag that is split on ':', and restores
        /// ':' before their own split. A null tag throws.
        /// </summary>
        public void ReplaceHashSymbolWithColonSymbol(ref string functionTag)
        {
            try
            {
                functionTag = functionTag.Replace("#", ":");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces each underscore-containing name found in the expression by the value of the
        /// first tag row with that name, so "A_X*B_Y" with A_X=2 and B_Y=3 becomes "2*3". It is a
        /// plain text replacement, so a name that is part of a longer name is also replaced inside
        /// it.
        /// </summary>
        public string ReplaceTagsWithValues(string FilegenTag)
        {
            DataRow[] dRows = null;
            try
            {
                foreach (string Tag in GetDbTagsFromUdfTag(FilegenTag))
                {
                    dRows = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS='" + Tag + "'");
                    if (dRows.Length > 0)
                    {
                        FilegenTag = FilegenTag.Replace(Tag.ToString(), Convert.ToString(dRows[0]["TAG_VALUE"].ToString()));
                    }
                }
                return FilegenTag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates "FORMULA:expression" or "FORMULA:expression:third", where either separator may
        /// be '#'. Names in the expression become their current values and the database computes
        /// the result, receiving the third part as an extra argument when present. Fewer than two
        /// parts, or any error, gives an empty string.
        /// </summary>
        public string EvaluateFormula(string FilegenTag, string tagFormattingValue = "")
        {
            string[] udfTagInfo = null;
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref FilegenTag);
                udfTagInfo = FilegenTag.Split(':');
                if (udfTagInfo.Length >= 2)
                {
                    udfTagInfo[1] = ReplaceTagsWithValues(udfTagInfo[1]);
                    if (udfTagInfo.Length > 2)
                    {
                        return oDBHelper.DB_GetFormulaValueFromDb(udfTagInfo[1], udfTagInfo[2]);
                    }
                    else
                    {
                        return oDBHelper.DB_GetFormulaValueFromDb(udfTagInfo[1]);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating formula tag - " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }

        }

        /// <summary>
        /// True when FunctionDtSet already holds a table of that name, meaning the function was
        /// fetched for this deal; the data set is created if missing.
        /// </summary>
        public bool CheckIfFunctionExists(string functionName)
        {
            try
            {
                if (FunctionDtSet == null)
                {
                    FunctionDtSet = new DataSet("FunctionDtSet");
                }

                if (!string.IsNullOrEmpty(functionName))
                {
                    if (FunctionDtSet.Tables.Contains(functionName))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates "FUNCTION:NAME:COLUMN" ('#' also accepted) to column COLUMN of the first row
        /// NAME returns for the current deal. The first successful fetch stays in FunctionDtSet,
        /// and later tags for that function reuse it. A failed fetch or a wrong part count gives an
        /// empty string; other exceptions, such as a missing column, are logged and rethrown,
        /// failing the deal.
        /// </summary>
        public string EvaluateFunction(ref string functionTag)
        {
            string responseValue = null;
            string[] udfTagInfo = null;
            string tableName = string.Empty;
            string clmName = null;

            try
            {
                responseValue = "";
                ReplaceHashSymbolWithColonSymbol(ref functionTag);
                udfTagInfo = functionTag.Split(':');

                if (udfTagInfo.Length == 3)
                {
                    tableName = udfTagInfo[1].Trim();
                    clmName = udfTagInfo[2].Trim();
                    if (!CheckIfFunctionExists(tableName))
                    {
                        // Only a successful fetch returns data; DB_Unsuccessful leaves the switch,
                        // and the method returns the empty responseValue.
                        switch (oDBHelper.DB_GetFunctionDataFromDb(ref FunctionDtSet, tableName, STP_Deal_No))
                        {
                            case Database_Transaction_Response.DB_Unsuccessful:
                                break;
                            case Database_Transaction_Response.Db_Successful:
                                return Convert.ToString(FunctionDtSet.Tables[tableName].Rows[0][clmName]);
                            case Database_Transaction_Response.Db_No_Data:
                                return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(FunctionDtSet.Tables[tableName].Rows[0][clmName]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Function Format :" + functionTag + " Function Tag Format Should Be <FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating function  " + tableName);
                throw ex;
            }

            return responseValue;
        }


        /// <summary>
        /// Resolves a condition operand in this order. A numeric literal is returned as is, and
        /// FORMULA, VIEW and FUNCTION prefixes are evaluated. Next, a tag whose name matches the
        /// upper-cased text gives its value. Any other text is returned as a literal, so "USD"
        /// stays "USD" when no tag has that name.
        /// </summary>
        public string GetConditionTagValue(string tagName)
        {
            DataRow[] dRows = null;
            try
            {
                if (Information.IsNumeric(tagName.ToString()))
                {
                    return tagName;
                }
                else if (tagName.StartsWith("FORMULA"))
                {
                    return EvaluateFormula(tagName);
                }
                else if (tagName.StartsWith("VIEW"))
                {
                    return EvaluateView(tagName);
                }
                else if (tagName.StartsWith("FUNCTION"))
                {
                    return EvaluateFunction(ref tagName);
                }
                else
                {
                    // LIKE without wildcards acts as a name match here, and table filters ignore
                    // case by default.
                    dRows = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS LIKE '" + tagName.ToUpper() + "'");
                    if (dRows.Length > 0)
                    {
                        return dRows[0]["TAG_VALUE"].ToString();
                    }
                    else
                    {
                        return tagName;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #endregion
        #region View Evaluation
        /// <summary>
        /// True when ViewDtSet already holds the view, meaning it was fetched for this deal. Unlike
        /// the function and procedure checks, it does not create the data set;
        /// InitializeDealsVariable provides it.
        /// </summary>
        public bool CheckIfViewExists(string viewName)
        {
            try
            {
                if (!string.IsNullOrEmpty(Strings.Trim(viewName)))
                {
                    if (ViewDtSet.Tables.Contains(viewName))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the column from the first row of the view for the current deal, fetching the
        /// view once per deal; any fetch result other than success gives an empty string.
        /// </summary>
        public string GetViewColumnValue(string viewName, string viewColumnName)
        {
            try
            {
                if (!CheckIfViewExists(viewName))
                {
                    if (oDBHelper.DB_GetViewDataFromDb(ref ViewDtSet, viewName, STP_Deal_No) == Database_Transaction_Response.Db_Successful)
                    {
                        return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                    }
                    return "";
                }
                else
                {
                    return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts "VIEW:NAME:COLUMN" ('#' also accepted) and returns an empty string for any other
        /// number of parts.
        /// </summary>
        public string CheckViewFormat(string viewTag)
        {
            string[] viewColdata = null;
            string viewName = string.Empty;
            string viewColumnName = string.Empty;
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref viewTag);
                viewColdata = viewTag.Split(':');
                if (viewColdata.Length == 3)
                {
                    viewName = viewColdata[1].Trim();
                    viewColumnName = viewColdata[2].Trim();
                    return GetViewColumnValue(viewName, viewColumnName);
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating view  " + viewName);
                throw ex;
            }
        }

        /// <summary>
        /// Any error during view evaluation gives an empty value instead of failing the deal.
        /// </summary>
        public string EvaluateView(string viewTag)
        {
            try
            {
                return CheckViewFormat(viewTag);
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region Condition Evaluation
        /// <summary>
        /// When both sides are numeric they are rewritten through double, so "1.50" and "1.5", or
        /// "007" and "7", compare equal under E.
        /// </summary>
        public void GetformattedConditonValues(ref string leftcondition, ref string rightCondition)
        {
            try
            {
                if (Information.IsNumeric(leftcondition) && Information.IsNumeric(rightCondition))
                {
                    leftcondition = Convert.ToString(Convert.ToDouble(leftcondition));
                    rightCondition = Convert.ToString(Convert.ToDouble(rightCondition));

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the true or false value. E compares text after upper-casing and numeric
        /// normalisation. G, GE, L and LE compare as decimals, so "10" G "9.5" gives the true
        /// value, and a non-numeric side throws. An unknown operator gives an empty string.
        /// </summary>
        public string GetCompareValue(string comparisionOperator, string leftCondition, string rightCondition, string conditionTrueValue, string conditionFalseValue)
        {
            try
            {
                leftCondition = leftCondition.ToUpper();
                rightCondition = rightCondition.ToUpper();
                GetformattedConditonValues(ref leftCondition, ref rightCondition);
                switch (comparisionOperator)
                {
                    case "E":
                        if (leftCondition == rightCondition)
                        {
                            return conditionTrueValue;
                        }
                        else
                        {
                            return conditionFalseValue;
                        }
                    case "G":
                        if (Convert.ToDecimal(leftCondition) > Convert.ToDecimal(rightCondition))
                        {
                            return conditionTrueValue;
                        }
                        else
                        {
                            return conditionFalseValue;
                        }
                    case "GE":
                        if (Convert.ToDecimal(leftCondition) >= Convert.ToDecimal(rightCondition))
                        {
                            return conditionTrueValue;
                        }
                        else
                        {
                            return conditionFalseValue;
                        }
                    case "L":
                        if (Convert.ToDecimal(leftCondition) < Convert.ToDecimal(rightCondition))
                        {
                            return conditionTrueValue;
                        }
                        else
                        {
                            return conditionFalseValue;
                        }
                    case "LE":
                        if (Convert.ToDecimal(leftCondition) <= Convert.ToDecimal(rightCondition))
                        {
                            return conditionTrueValue;
                        }
                        else
                        {
                            return conditionFalseValue;
                        }
                    default:
                        return "";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates "IF:left:operator:right:true:false", which must split into exactly six parts.
        /// Every part except the operator goes through GetsplitTagValue, so each may be a literal,
        /// tag name, formula, view, function or nested condition. With CCY_CODE holding "usd",
        /// "IF:CCY_CODE:E:USD:Y:N" gives "Y". A wrong part count or any error gives an empty
        /// string.
        /// </summary>
        public string EvaluateIfCondition(string FilegenTag)
        {
            string[] udfTagInfo = null;
            string leftCondition = null;
            string rightCondition = null;
            string comparisionOperator = null;
            string conditionTrueValue = null;
            string conditionFalseValue = null;
            try
            {
                udfTagInfo = FilegenTag.Split(':');
                if (udfTagInfo.Length == 6)
                {
                    leftCondition = GetsplitTagValue(udfTagInfo[1].Trim()).ToUpper();
                    comparisionOperator = Strings.UCase(udfTagInfo[2].Trim());
                    rightCondition = GetsplitTagValue(udfTagInfo[3].Trim()).ToUpper();
                    conditionTrueValue = GetsplitTagValue(udfTagInfo[4].Trim());
                    conditionFalseValue = GetsplitTagValue(udfTagInfo[5].Trim());
                    return GetCompareValue(comparisionOperator, leftCondition, rightCondition, conditionTrueValue, conditionFalseValue);
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Invalid condition Tag - " + FilegenTag);
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating condition tag :- " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }
        }
        #endregion
        #region System Date Evaluation
        /// <summary>
        /// SERVERDATE tags return the home entity's business date as the date service gives it,
        /// without the formatting value. Tags starting with the upper-cased name of
        /// UdfSystemDate.ClientDate return the current local time in the tag's format, such as
        /// "yyyyMMdd". Other tags and errors give an empty string.
        /// </summary>
        public string EvaluateSystemDates(string FilegenTag, string tagFormattingValue)
        {
            try
            {
                if (FilegenTag.ToUpper().StartsWith("SERVERDATE"))
                {
                    string serverDate = "";
                    PelroRioBusinessDate.GetBusinessDate(oInterfaceParams.Home_Entity_ID, ref serverDate);
                    return serverDate;
                }

                else if (FilegenTag.ToUpper().ToString().StartsWith(UdfSystemDate.ClientDate.ToString().ToUpper()))
                {
                    return Strings.Format(DateTime.Now, tagFormattingValue);
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while formatting tag " + FilegenTag + " with value " + tagFormattingValue + " \\N" + ex.ToString());
                return "";
            }
        }
        #endregion

        #region Stored Procedure Evaluation
        /// <summary>
        /// Same caching check as CheckIfFunctionExists, for stored-procedure results.
        /// </summary>
        public bool CheckIfSpExists(string SpName)
        {
            try
            {
                if (SpDataSet == null)
                {
                    SpDataSet = new DataSet("SPDataSet");
                }

                if (!string.IsNullOrEmpty(SpName))
                {
                    if (SpDataSet.Tables.Contains(SpName))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates "STOREDPROC:NAME:COLUMN" ('#' also accepted) to the named column of the first
        /// row the procedure returns for the current deal, caching the result set for the rest of
        /// the deal. No table, no rows or no data give an empty string. Unlike function tags, any
        /// exception is logged and turned into an empty string, so the deal goes on.
        /// </summary>
        public string EvaluateStoredProcedure(string spTag)
        {
            string responseValue = null;
            string[] udfTagInfo = null;
            string SpName = string.Empty;
            string clmName = null;

            try
            {
                responseValue = "";
                ReplaceHashSymbolWithColonSymbol(ref spTag);
                udfTagInfo = spTag.Split(':');
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Execute : " + spTag);
                if (udfTagInfo.Length == 3)
                {
                    SpName = udfTagInfo[1].Trim();
                    clmName = udfTagInfo[2].Trim();
                    if (!CheckIfSpExists(SpName))
                    {
                        switch (oDBHelper.DB_GetSpDataFromDb(ref SpDataSet, SpName, STP_Deal_No))
                        {
                            case Database_Transaction_Response.DB_Unsuccessful:
                                break;
                            case Database_Transaction_Response.Db_Successful:
                                if (SpDataSet.Tables[SpName] != null)
                                {
                                    if (SpDataSet.Tables[SpName].Rows.Count > 0)
                                    {
                                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "Company Domicile :" + spTag + "   " + SpDataSet.Tables[SpName].Rows[0][clmName].ToString());
                                        return Convert.ToString(SpDataSet.Tables[SpName].Rows[0][clmName]);
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                else
                                {
                                    return "";
                                }
                            case Database_Transaction_Response.Db_No_Data:
                                return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(SpDataSet.Tables[SpName].Rows[0][clmName]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Stored procedure format :" + spTag + " Procedure tag format should Be <SP:SP_NAME:SP_Output_Column> ");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating Stored procedure   " + SpName + " \\n" + ex.ToString());
                return "";
            }
            return responseValue;
        }

        #endregion
        #region Retrieve UDF Tag Value
        /// <summary>
        /// Dispatches a computed tag to its evaluator by datatype; any datatype without a case
        /// gives an empty value.
        /// </summary>
        public string GetTagvalue(string FilegenTag, string FilegenTagDataType, string FileGenTagFormattingValue)
        {
            try
            {
                switch (FilegenTagDataType)
                {
                    case "IF":
                        return EvaluateIfCondition(FilegenTag);
                    case "VIEW":
                        return EvaluateView(FilegenTag);
                    case "FUNCTION":
                        return EvaluateFunction(ref FilegenTag);
                    case "SYSTEM_DATE":
                        return EvaluateSystemDates(FilegenTag, FileGenTagFormattingValue);
                    case "FORMULA":
                        return EvaluateFormula(FilegenTag, FileGenTagFormattingValue);
                    case "FORMATDATE":
                        return EvaluateUdfDate(FilegenTag, FileGenTagFormattingValue);
                    case "STOREDPROC":
                        return EvaluateStoredProcedure(FilegenTag);
                    case "UNIQUEID":
                        return EvaluateUniqueId();
                    case "INTERFACELATESTSEQUENCENUMBER":
                        return EvaluateInterfaceLatestSequenceNumber();
                    case "CUSTOME_FUNCTION":
                        return EvaluateCustomeTableValuedFunction(FilegenTag);
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like EvaluateFunction but also passes the deal's entity id and the mapping's
        /// template code to the database call. It shares FunctionDtSet with FUNCTION tags, so a
        /// function of the same name already fetched for this deal is reused, whichever kind of tag
        /// loaded it.
        /// </summary>
        public string EvaluateCustomeTableValuedFunction(string tagname)
        {
            string responseValue = null;
            string[] udfTagInfo = null;
            string tableName = string.Empty;
            string clmName = null;

            try
            {
                responseValue = "";
                ReplaceHashSymbolWithColonSymbol(ref tagname);
                udfTagInfo = tagname.Split(':');

                if (udfTagInfo.Length == 3)
                {
                    tableName = udfTagInfo[1].Trim();
                    clmName = udfTagInfo[2].Trim();
                    if (!CheckIfFunctionExists(tableName))
                    {
                        switch (oDBHelper.DB_GetFunctionDataFromDb(ref FunctionDtSet, tableName, STP_Deal_No, Deal_Entity_ID, oIntMap_Settings.Template_Code))
                        {
                            case Database_Transaction_Response.DB_Unsuccessful:
                                break;
                            case Database_Transaction_Response.Db_Successful:
                                return Convert.ToString(FunctionDtSet.Tables[tableName].Rows[0][clmName]);
                            case Database_Transaction_Response.Db_No_Data:
                                return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(FunctionDtSet.Tables[tableName].Rows[0][clmName]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Function Format :" + tagname + " Function Tag Format Should Be <CUSTOME_FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating function  " + tableName);
                throw ex;
            }

            return responseValue;
        }

        /// <summary>
        /// Returns the GUID GenerateDocument set for this deal.
        /// </summary>
        public string EvaluateUniqueId()
        {
            try
            {
                return UniqueMessageRef_ID;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the sequence number chosen for this deal, which is empty for non-"MIFID"
        /// interfaces.
        /// </summary>
        public string EvaluateInterfaceLatestSequenceNumber()
        {
            try
            {
                return InterfaceSequenceNumber;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Handles "FORMATDATE:value:format". It needs exactly three parts and a tag row whose
        /// current value equals the second part, and then formats that second part with the third.
        /// Otherwise, or on error, it logs at debug level and returns an empty string.
        /// </summary>
        public string EvaluateUdfDate(string FilegenTag, string tagFormattingValue)
        {
            string[] udfTagInfo = null;
            try
            {
                udfTagInfo = FilegenTag.Split(':');
                if (udfTagInfo.Length == 3)
                {
                    if (dtTags_Info.Select("Tag_Value='" + udfTagInfo[1] + "'").Length > 0)
                    {
                        return Strings.Format(udfTagInfo[1], udfTagInfo[2]);
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Database Tag " + udfTagInfo[1] + " not found.");
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Invalid UDF Tag Format for tag -" + FilegenTag);
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Error While Evalauting UDF Date Tag - " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }
        }
        #endregion
        #endregion

        #region Insert Tags From Database
        /// <summary>
        /// Blanks every tag value so a tag missing from the deal query does not keep an old value;
        /// errors are ignored.
        /// </summary>
        public void clearValuesRows()
        {
            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    dr["TAG_VALUE"] = "";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the deal's first result row into the tag table, upper-casing every value. The
        /// column indexer finds names regardless of case, but the exact-name check then requires
        /// the same case. IFMEMBER rows with no matching column take their own name as value, so
        /// such a name resolves to its own text.
        /// </summary>
        public void InsertTagValuesinTagsDt(DataTable ioRecData)
        {
            try
            {
                clearValuesRows();
                foreach (DataRow tagInfoRow in dtTags_Info.Rows)
                {
                    if (ioRecData.Columns[tagInfoRow["TAGS_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        if (ioRecData.Columns[tagInfoRow["TAGS_WITHOUT_BRACKETS"].ToString()].ColumnName == tagInfoRow["TAGS_WITHOUT_BRACKETS"].ToString())
                        {
                            // tagInfoRow[1] is the TAGS_WITHOUT_BRACKETS column, and only the
                            // first result row is used.
                            tagInfoRow["Tag_Value"] = ioRecData.Rows[0][tagInfoRow[1].ToString()].ToString().ToUpper();
                        }
                    }
                    else if ((tagInfoRow["Tags_DataType"] ?? "").ToString() == "IFMEMBER")
                    {
                        tagInfoRow["Tag_Value"] = tagInfoRow["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Queries the current deal with the select list from GetTagsSql and stores the values. A
        /// failed query and an empty result both throw, failing the deal; an empty select list
        /// skips the query.
        /// </summary>
        public void GetTagValues()
        {
            string tagsql = string.Empty;
            DataTable oDealInfoDt = null;
            try
            {
                tagsql = GetTagsSql();
                if (tagsql.Length > 0)
                {

                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "SQL : " + tagsql, oIntMap_Settings.Debug_Flag_YN);
                    switch (oDBHelper.DB_GetDealInfoFilGen(ref oDealInfoDt, STP_Deal_No, oInterfaceParams.Product_Code, tagsql,oInterfaceParams.InterfaceType, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType))
                    {
                        case Database_Transaction_Response.Db_Successful:
                            InsertTagValuesinTagsDt(oDealInfoDt);
                            break;
                        case Database_Transaction_Response.DB_Unsuccessful:
                            throw new Exception("Error While Getting Tag values from Database");
                        case Database_Transaction_Response.Db_No_Data:
                            throw new Exception(" No data found.");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the SELECT list for the database tags. Every row that is not a computed type, has
        /// a datatype and contains '_' becomes "prefix.rest AS [name]", with the first underscore
        /// turned into the dot. So "DEAL_TRADE_DATE" gives "DEAL.TRADE_DATE AS [DEAL_TRADE_DATE]".
        /// Names without '_' are left out, and the trailing comma is removed.
        /// </summary>
        public string GetTagsSql()
        {
            string strTags_SQL = string.Empty;
            string sortTagString = string.Empty;

            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    sortTagString = dr["TAGS_WITHOUT_BRACKETS"].ToString();

                    if (!(LstUdfTypes.Contains(Convert.ToString(dr["TAGS_DATATYPE"]))))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(dr["TAGS_DATATYPE"])))
                        {
                            if (dr["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_"))
                            {

                                // Takes the text after the first '_' to the end of the name, so
                                // "A_B_C" gives "A.B_C".
                                sortTagString = (dr["TAGS_WITHOUT_BRACKETS"].ToString().Substring(0, dr["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." + dr["Tags_withOut_Brackets"].ToString().Substring((dr["Tags_withOut_Brackets"].ToString().IndexOf("_") + 1), (dr["Tags_withOut_Brackets"].ToString().Length - dr["Tags_withOut_Brackets"].ToString().IndexOf("_")) - 1));
                                strTags_SQL = strTags_SQL + sortTagString.ToString() + " AS [" + dr["TAGS_WITHOUT_BRACKETS"].ToString() + "] ,";
                            }
                        }
                    }
                }
                if (strTags_SQL.Length > 0)
                {
                    strTags_SQL = strTags_SQL.Remove(strTags_SQL.ToString().LastIndexOf(","), 1);
                }
                return strTags_SQL;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the part before the first '$', so "AMT$2" and "AMT$4" share the name "AMT" while
        /// keeping separate tag texts in the template.
        /// </summary>
        public string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] TagValueArr = null;
            try
            {
                TagValueArr = tagValue.Split('$');
                if (TagValueArr.Length > 0)
                {
                    return TagValueArr[0];
                }
                else
                {
                    return tagValue;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Logs the tags read from a template when the details-log setting is "Y".
        /// </summary>
        public void WriteAllTagsinLogFile(ref INTMAP_Settings I_Intmap_Settings)
        {
            try
            {
                if (oConfig_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "Y")
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Tags read from document - " + I_Intmap_Settings.Source_File_Path);
                    foreach (DataRow dr in dtTags_Info.Rows)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, GetFormattedString(dr["TAGS"]));
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Tags reading from document finished.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the template text into the settings and adds one tag row per bracketed match, in
        /// order and with duplicates, then resolves datatypes. A template with no tags throws an
        /// exception with an empty message, which ends the mapping load.
        /// </summary>
        public void StartReadingTags(ref INTMAP_Settings I_Intmap_Settings)
        {
            try
            {
                string Filecontents = "";
                DataRow dr;
                Filecontents = System.IO.File.ReadAllText(I_Intmap_Settings.Source_File_Path);
                I_Intmap_Settings.sourceFileContent = Filecontents;
                // Each match has a single capture, so one row is added per bracketed tag
                // occurrence.
                foreach (Match m in Regex.Matches(Filecontents, RegularExpressionPattern, RegexOptions.Multiline))
                {
                    foreach (Capture c in m.Captures)
                    {
                        dr = dtTags_Info.NewRow();
                        dr["TAGS"] = c.Value.Trim();
                        dr["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(c.Value.Replace("[", "").Replace("]", "").Trim());
                        dtTags_Info.Rows.Add(dr);
                    }
                }
                WriteAllTagsinLogFile(ref I_Intmap_Settings);
                if (dtTags_Info != null && dtTags_Info.Rows.Count > 0)
                {
                    GetTagsDataType();
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "No Tags found in source file - " + I_Intmap_Settings.Source_File_Path);
                    throw new Exception("");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Computed tags are classified first, which also adds member rows for names used inside IF
        /// and FORMULA tags. Duplicates are then removed, and only after that are datatypes fetched
        /// for the remaining database tags.
        /// </summary>
        public void GetTagsDataType()
        {
            try
            {
                GetUdfTagDataType();
                RemoveDuplicateTags();
                GetTagDatatypeFromDb();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Joins the names of all rows that are not computed types with commas, for example
        /// "DEAL_NO,CCY_CODE". Rows without a datatype yet are included, because their empty
        /// datatype is not in the list.
        /// </summary>
        public string GetCommaSeperatedTags()
        {
            string strReturnString = null;
            string strFinalString = string.Empty;
            string TagValue = string.Empty;
            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    if (!(LstUdfTypes.Contains(Convert.ToString(dr["TAGS_DATATYPE"]))))
                    {
                        TagValue = GetFormattedString(dr["TAGS_WITHOUT_BRACKETS"]);
                        strFinalString = strFinalString + TagValue.Trim() + ",";
                    }
                }

                if (strFinalString.Length > 0)
                {
                    strFinalString = strFinalString.TrimEnd(',');
                }

                strReturnString = strFinalString.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strReturnString;
        }

        /// <summary>
        /// Joins the names of SYSTEM_DATE rows with commas, each passed through
        /// Core_String.QuotedString.
        /// </summary>
        public string GetUdfTagsSql()
        {
            string SqlTags = string.Empty;
            DataRow[] drs = null;
            try
            {
                drs = dtTags_Info.Select("TAGS_DATATYPE='SYSTEM_DATE'");
                for (int i = 0; i <= drs.Length - 1; i++)
                {
                    SqlTags = SqlTags + Core_String.QuotedString(drs[i]["Tags_without_Brackets"].ToString()) + ",";
                }
                if (SqlTags.Length > 0)
                {
                    SqlTags = SqlTags.Remove(SqlTags.ToString().LastIndexOf(","), 1);
                }
                return SqlTags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads formatting values for system-date tags from the database when there are any.
        /// </summary>
        public void GetUdfTagsDataType()
        {
            DataTable dtTagsInfo = null;

            try
            {
                if (GetUdfTagsSql().Length > 0)
                {
                    dtTagsInfo = oDBHelper.DB_GetUDFTagsInfoFromDbQuery(GetUdfTagsSql());
                    if (dtTagsInfo.Rows.Count > 0)
                    {
                        UpdateUdfFormattingValues(ref dtTagsInfo);
                    }

                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each tag row, a UDF row whose DUT_TAG_VALUE equals the tag name, ignoring case, sets
        /// TAG_FORMATTING_VALUE. With several matches the last one wins, and it overrides a format
        /// written in the tag itself.
        /// </summary>
        public void UpdateUdfFormattingValues(ref DataTable udfTagInfo)
        {
            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    foreach (DataRow drUdfTags in udfTagInfo.Rows)
                    {
                        if (Convert.ToString(dr["TAGS_WITHOUT_BRACKETS"]).ToString().ToUpper() == Convert.ToString(drUdfTags["DUT_TAG_VALUE"]).ToString().ToUpper())
                        {
                            dr["TAG_FORMATTING_VALUE"] = drUdfTags["DUT_TAG_FORMAT"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the datatype and the formatting value (the column precision) from the first
        /// metadata row whose COLUMN_NAME equals the tag name. Tags with no metadata keep an empty
        /// datatype and later fail the not-found check.
        /// </summary>
        public void InsertTagDataTypeInTagInfoDt(ref DataTable tagInfo)
        {
            try
            {
                DataRow[] dr;

                foreach (DataRow drTags in dtTags_Info.Rows)
                {
                    dr = tagInfo.Select("COLUMN_NAME = '" + drTags["TAGS_WITHOUT_BRACKETS"].ToString() + "'");

                    {
                        if (dr != null)
                        {
                            if (dr.Length > 0)
                            {
                                drTags["TAGS_DATATYPE"] = dr[0]["DTI_DATA_TYPE"].ToString();
                                drTags["TAG_FORMATTING_VALUE"] = dr[0]["DTI_PRECISION"].ToString();

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches column metadata for the non-computed tags. An empty result throws "Tags Not
        /// found in template document", which ends the mapping load. Otherwise datatypes are filled
        /// in and system-date formats are loaded.
        /// </summary>
        public void GetTagDatatypeFromDb()
        {
            string dealInfoSql = string.Empty;
            DataTable oTagsInfoDt = null;
            try
            {
                dealInfoSql = GetCommaSeperatedTags();
                if (dealInfoSql.Length > 0)
                {
                    oTagsInfoDt = oDBHelper.DB_GetTagInfoFromDbQuery(dealInfoSql);
                    if (oTagsInfoDt.Rows.Count > 0)
                    {
                        InsertTagDataTypeInTagInfoDt(ref oTagsInfoDt);
                    }
                    else
                    {
                        throw new Exception("Tags Not found in template document");
                    }

                    GetUdfTagsDataType();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps one row per distinct combination of all columns, so a tag found several times
        /// collapses to one row; dtTags_Info becomes a new table.
        /// </summary>
        public void RemoveDuplicateTags()
        {
            try
            {
                dtTags_Info = dtTags_Info.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                throw new Exception("Error Removing Duplicate Tags " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets the datatype from the text before the first ':': IF, FORMULA, VIEW, FUNCTION,
        /// FORMATDATE and STOREDPROC in any case, while other names go to GetUdfDateTag. The copy
        /// only drives the count, and the live row at the same index is changed. Member rows for IF
        /// and FORMULA tags are added afterwards.
        /// </summary>
        public void GetUdfTagDataType()
        {
            string[] tagSplitArr = null;
            int rowNum = 0;
            try
            {
                DataRow drEach;
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    try
                    {
                        drEach = dtTags_Info.Rows[rowNum];
                        // Only the part before the first ':' decides the type.
                        tagSplitArr = drEach["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                        switch (tagSplitArr[0].ToUpper())
                        {
                            case "IF":
                                drEach["Tags_DataType"] = "IF";
                                drEach.AcceptChanges();
                                break;
                            case "FORMULA":
                                drEach["Tags_DataType"] = "FORMULA";
                                drEach.AcceptChanges();
                                break;
                            case "VIEW":
                                drEach["Tags_DataType"] = "VIEW";
                                drEach.AcceptChanges();
                                break;
                            case "FUNCTION":
                                drEach["Tags_DataType"] = "FUNCTION";
                                drEach.AcceptChanges();
                                break;
                            case "FORMATDATE":
                                drEach["Tags_DataType"] = "FORMATDATE";
                                drEach.AcceptChanges();
                                break;
                            case "STOREDPROC":
                                drEach["Tags_DataType"] = "STOREDPROC";
                                drEach.AcceptChanges();
                                break;
                            default:
                                GetUdfDateTag(ref drEach, tagSplitArr);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        rowNum++;
                    }

                }
                GetDbTagsFromUdfTags();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Walks a copy, because SeperateDbTagsFromFormulaTags adds rows to dtTags_Info and would
        /// break enumeration of the live collection.
        /// </summary>
        public void GetDbTagsFromUdfTags()
        {
            string[] tagSplitArr = null;
            try
            {
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    tagSplitArr = dr["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (tagSplitArr.Length > 0)
                    {
                        switch ((tagSplitArr[0].ToUpper()))
                        {
                            case "IF":
                                SeperateDbTagsFromFormulaTags(dr["TAGS_WITHOUT_BRACKETS"].ToString(), tagSplitArr[0].ToUpper());
                                break;
                            case "FORMULA":
                                SeperateDbTagsFromFormulaTags(dr["TAGS_WITHOUT_BRACKETS"].ToString(), tagSplitArr[0].ToUpper());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the names used inside a formula or condition. The text is split on ':', '-',
        /// '(', ')', '*', '+' and '/', then runs of letters, digits and '_' are taken and kept only
        /// if they contain '_'. "FORMULA:(AMT_X+FEE_Y)*2" gives AMT_X and FEE_Y, while operators
        /// such as E and literals such as 1.5 are dropped. A '#' also ends a run, so nested parts
        /// still yield their names.
        /// </summary>
        public List<string> GetDbTagsFromUdfTag(string formulaTag)
        {
            List<string> tagList = new List<string>();
            string[] delimiters = new string[] { ":", "-", "(", ")", "*", "+", "-", "/" };
            try
            {
                string[] ifTagArray = formulaTag.Split(delimiters, StringSplitOptions.None);
                foreach (string str in ifTagArray)
                {
                    // The pattern also matches empty strings between characters, which the length
                    // check removes.
                    foreach (Match m in Regex.Matches(str, @"[A-Za-z_0-9]*"))
                    {
                        foreach (Capture c in m.Captures)
                        {
                            if ((c.Value.Length > 0) && (c.Value.Contains("_")))
                            {
                                tagList.Add(c.Value);
                            }
                        }
                    }
                }

                return tagList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a row for each name used inside an IF or FORMULA tag, typed IFMEMBER or
        /// FORMULAMEMBER, so the name is fetched from the database with the other columns. Its TAGS
        /// text uses angle brackets, which the bracket pattern never produces, so it is substituted
        /// only where the template holds that exact text. RemoveDuplicateTags collapses the
        /// repeats.
        /// </summary>
        public void SeperateDbTagsFromFormulaTags(string formulaTag, string tagType)
        {
            DataRow drtag = null;
            List<string> tagList = new List<string>();

            try
            {
                tagList = GetDbTagsFromUdfTag(formulaTag);
                if (tagList != null)
                {
                    foreach (string str in tagList)
                    {
                        drtag = dtTags_Info.NewRow();
                        drtag["TAGS"] = "<" + str + ">";
                        drtag["TAGS_WITHOUT_BRACKETS"] = str;
                        drtag["Tags_DataType"] = tagType + "MEMBER";
                        dtTags_Info.Rows.Add(drtag);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets datatypes by name prefix. SERVERDATE and CLIENTDATE become SYSTEM_DATE, with the
        /// text after the first ':' as format; GUID becomes UNIQUEID, SEQUENCE_NUMBER becomes
        /// INTERFACELATESTSEQUENCENUMBER, and CUSTOME_FUNCTION keeps its name. Any name that merely
        /// starts with these words is caught too. Other rows are left for the database metadata
        /// lookup.
        /// </summary>
        public void GetUdfDateTag(ref DataRow dateTagRow, string[] tagArr)
        {
            try
            {
                if (dateTagRow != null)
                {

                    if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SERVERDATE") || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CLIENTDATE"))
                    {
                        // Positions 2 and 4 are TAGS_DATATYPE and TAG_FORMATTING_VALUE.
                        dateTagRow[2] = "SYSTEM_DATE";
                        if (tagArr.Length > 1)
                        {
                            dateTagRow[4] = tagArr[1];
                        }
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("GUID"))
                    {
                        dateTagRow[2] = "UNIQUEID";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SEQUENCE_NUMBER"))
                    {
                        dateTagRow[2] = "INTERFACELATESTSEQUENCENUMBER";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CUSTOME_FUNCTION"))
                    {
                        dateTagRow[2] = "CUSTOME_FUNCTION";
                        dateTagRow.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        /// <summary>
        /// Resets every per-deal field and gives each deal fresh result caches; in bulk mode
        /// TargetFileName is kept so deals append to one file.
        /// </summary>
        public void InitializeDealsVariable()
        {
            STP_Deal_No = "";
            Option_ID = "";
            Leg_Deal_No = "";

            if (Documnet_Generation_Type.ToUpper() != "Y")
            {
                TargetFileName = "";
            }
            TargetFileContent = "";
            oIntMap_Settings = new INTMAP_Settings();
            dtTags_Info = new DataTable();
            FunctionDtSet = new DataSet("FunctionDtSet");
            SpDataSet = new DataSet("SpDataSet");
            ViewDtSet = new DataSet("ViewDtSet");
            UniqueMessageRef_ID = "";
            Deal_Entity_ID = "";
        }

        /// <summary>
        /// Same reset, but TargetFileName and Deal_Entity_ID are not cleared.
        /// </summary>
        public void InitializeDealsExportVariable()
        {
            STP_Deal_No = "";
            Option_ID = "";
            Leg_Deal_No = "";
            TargetFileContent = "";
            oIntMap_Settings = new INTMAP_Settings();
            dtTags_Info = new DataTable();
            FunctionDtSet = new DataSet("FunctionDtSet");
            SpDataSet = new DataSet("SpDataSet");
            ViewDtSet = new DataSet("ViewDtSet");
            UniqueMessageRef_ID = "";
        }

        /// <summary>
        /// Returns the business date for an entity as text; errors are rethrown.
        /// </summary>
        public string Get_Business_Date(long entity_Id)
        {
            string strReturn = string.Empty;
            try
            {
                PelroRioBusinessDate.GetBusinessDate(entity_Id, ref strReturn);
                return strReturn;
            }
            catch (Exception ex)
            {
                strReturn = "";
                throw ex;
            }
        }

        #endregion

        #endregion
    }
}
