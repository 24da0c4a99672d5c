/*
 * Generates per-deal interface messages from text templates and passes them to export channels, as
 * the implementation of a service contract. Settings rows from the database become per-template
 * settings objects. For each valid template, the bracketed tags are read once, typed from column
 * metadata and stored on the settings. For each pending deal, FileGenService and GenerateDocument
 * rebuild the shared dtTags_Info table from those tags, fill values from a deal query, evaluate
 * conditional, formula, view, function, procedure, date and id tags, substitute them into the
 * template, write the output file, record it in a file monitor table and optionally export it.
 * Logger, database helper, configuration, current settings, current deal and tag table are all
 * instance fields, so two calls running at once on one instance would overwrite each other's
 * state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.InterfaceFX.DataContracts;
using PelroRio.Services.InterfaceFX.DatabaseClass;
using Microsoft.VisualBasic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.Timezone;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Threading;

namespace PelroRio.Services.InterfaceFX.Service
{
    /// <summary>
    /// This class is the interface implementation class.
    /// <para>
    /// This class defines the interface methods as per service contract.
    /// <c>Logger</c>, <c>Config_Data</c>, <c>DB_Common_Function</c> are interface
    /// variables.
    /// </para>
    /// <para>
    /// <c>Logger</c> class contains methods whose utility is to write logs for interface
    /// operation.
    /// </para>
    /// <para>
    /// <c>Config_Data</c> class contains various variables which are initialised from broker
    /// configuration.
    /// </para>
    /// <para>
    /// <c>DB_Common_Function</c> class contains all methods related to database methods.
    /// </para>
    /// </summary>
    public class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        /// <summary>
        /// Logger for the current call. InitializeClassObject replaces it on every call, and can do
        /// so several times in one run: once per product code, and once per deal when the log path
        /// comes from the settings.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Normalised entity configuration for the running call, taken from the caller or from
        /// Get_Config_Data. Its flags are compared against the Y and N constants that
        /// SetDefaultConfigValues writes.
        /// </summary>
        Config_Data oConfig_Data;
        /// <summary>
        /// Database helper built in InitializeClassObject around the current logger. It is rebuilt
        /// with every new logger, so database calls log to whichever file was set up last.
        /// </summary>
        DB_Common_Function oDBHelper;
        /// <summary>
        /// Passed as the log file format when the logger built from the INI settings cannot be
        /// created.
        /// </summary>
        const string INTERNAL = "INTERNAL";
        const string EXTERNAL = "EXTERNAL";
        const string INTERNAL_B2B = "INTERNAL_B2B";
        const string EXTERNAL_B2B = "EXTERNAL_B2B";
        const string OPTIONS = "OPTIONS";

        /// <summary>
        /// Action names passed to DB_File_Monitor. FILEGENERATED records the written file,
        /// FILEEXPORT records a successful export, and TRI-STATE stores the FIM_Misc3 export state.
        /// </summary>
        public const string CONST_FILEGENERATED = "FILEGENERATED";
        public const string CONST_FILEEXPORT = "FILEEXPORT";
        public const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";
        public const string CONST_TRI_STATE = "TRI-STATE";
        public const string CONST_DELETE = "DELETE";
        private const string HB_File = "HB";
        private const string Manual_Export = "MANUAL";
        /// <summary>
        /// Custom numeric format for the integer part of numbers. The commas switch on digit
        /// grouping, so 1234567 becomes 1,234,567 under a culture that groups by threes with a
        /// comma. Because only # placeholders are used, a zero value formats to an empty string,
        /// and GetFormattedIntegerPart returns a bare "0" unformatted.
        /// </summary>
        private const string FileGenNumberFormat = "###,###,####,###";
        private const string CcyInfoFunctionName = "DCGFUN_CURRENCY_INFO";


        /// <summary>
        /// Names of entity configuration keys that Get_Config_Data reads for the request's
        /// Home_Entity_ID; the matching Config_Data fields are normalised in
        /// SetDefaultConfigValues.
        /// </summary>
        private const string FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = "FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE";
        private const string FXC_MASTER_DATE_FORMAT = "FXC_MASTER_DATE_FORMAT";
        private const string FilegenEnabletimezone = "ENABLETIMEZONE";
        private const string FilegenCreateOutputDirectory = "FILGEN_CREATE_OUTPUT_DIRECTORY";

        private const string FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = "FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN";
        private const string FXC_UseTriStateOptionExport = "FXC_UseTriStateOptionExport";
        private const string FXC_FileGenDetailsLog = "FXC_FileGenDetailsLog";
        private const string FXC_INTERFACE_METHOD = "FXC_INTERFACE_METHOD";
        private const string FXC_HEART_BEAT_EXE_INTERVAL = "FXC_HEART_BEAT_EXE_INTERVAL";
        private const string FXC_HEART_BEAT_SERVICE_INTERVAL = "FXC_HEART_BEAT_SERVICE_INTERVAL";
        private const string FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP = "USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP";
        private const string FXC_Interface_Export_Event_Based_Message = "FXC_Interface_Export_Event_Based_Message";
        private const int BinaryStopedInterval = 60;
        /* Interface: Global Variables */
        string oInterface_Name = string.Empty;
        /// <summary>
        /// Matches one tag: an opening square bracket, any run of characters other than a closing
        /// bracket, then the closing bracket. In "Amount [DEAL_AMT] on [VALUE_DT]" it yields
        /// "[DEAL_AMT]" and "[VALUE_DT]". Brackets cannot nest, so "[A[B]" yields "[A[B]" as a
        /// single tag.
        /// </summary>
        private const string RegularExpressionPattern = @"\[[^\]]*\]";
        /// <summary>
        /// Working tag table shared by all the tag methods, one row per tag. TAGS holds the text as
        /// found and is used for replacement. TAGS_WITHOUT_BRACKETS is the lookup name. The other
        /// columns are TAGS_DATATYPE, TAG_VALUE and TAG_FORMATTING_VALUE. During a settings load it
        /// collects one template's tags; during deal processing it is rebuilt from the current
        /// settings' Tags_Info for each deal.
        /// </summary>
        DataTable dtTags_Info;
        /// <summary>
        /// Settings of the deal being processed, picked by FTDP_ID in GenerateDocument. Tag
        /// evaluation, file naming, file writing and export all read from it.
        /// </summary>
        INTMAP_Settings oIntMap_Settings;
        /// <summary>
        /// All settings rows loaded for the requested product codes, valid or not;
        /// GetIntmapSettings searches this list by FTDP_Id.
        /// </summary>
        List<INTMAP_Settings> oLstIntMap_Settings;
        /// <summary>
        /// Full output path and final message text of the current deal. ReplaceTags sets both,
        /// ExportFile and Export_File read them, and InitializeDealsVariable clears them.
        /// </summary>
        private string TargetFileName = string.Empty;
        private string TargetFileContent = string.Empty;
        /// <summary>
        /// Current deal number as text. It is converted with Convert.ToInt32 for the message status
        /// check, the tag query and the file monitor row. A non-numeric value therefore makes those
        /// steps throw, and GenerateDocument's per-deal catch logs the deal as failed.
        /// </summary>
        string STP_Deal_No = string.Empty;
        string Option_ID = string.Empty;
        string Leg_Deal_No = string.Empty;
        public string docgenTag { get; set; }
        /// <summary>
        /// Controls how output files are written. Y names the file by deal and day only and appends
        /// to it, so output for one deal on one day accumulates in a single file. N, and also empty
        /// or null, writes a separate timestamped file for each generation. Read by
        /// Get_Target_FileName and ReplaceTags.
        /// </summary>
        string Documnet_Generation_Type = string.Empty;

        /// <summary>
        /// GUID set once per deal in GenerateDocument and returned for every UNIQUEID tag. All such
        /// tags in one message share a value, and each deal gets a new one.
        /// </summary>
        string UniqueMessageRef_ID = string.Empty;
        /// <summary>
        /// Request parameters of the running FileGenService call. It is the caller's own object, so
        /// the per-product loop's writes to Product_Code are visible to the caller afterwards.
        /// </summary>
        private InterfaceParams oInterfaceParams;
        /// <summary>
        /// Datatype names treated as evaluated tags rather than database columns. They are left out
        /// of the datatype lookup and the deal query, and EvaluateUdfTags computes their values
        /// through GetTagvalue.
        /// </summary>
        List<string> LstUdfTypes;
        /* FXC_INTERFACE_METHOD config options */
        private const string FGM_HEART_BEAT = "HEART_BEAT";
        private const string FGM_SQL_DEPENDENCY = "SQL_DEPENDENCY";
        private const string FGM_EVENT_DRIVEN = "EVENT_DRIVEN";
        private const string FGM_QUEUE_TABLE = "QUEUE_TABLE";
        private const string FGM_DEFAULT = "DEFAULT";
        /// <summary>
        /// Rounding lookup read by GetCurrencyRounding through a CURRENCY filter and a ROUNDING
        /// column; FileGenService resets it to a new table for each run.
        /// </summary>
        DataTable CcyRoundingValues;
        /// <summary>
        /// Per-deal caches of function, stored procedure and view results, each stored as a table
        /// named after the database object. InitializeDealsVariable replaces all three for every
        /// deal, so a result is reused only within one deal.
        /// </summary>
        DataSet FunctionDtSet;
        DataSet SpDataSet;
        DataSet ViewDtSet;
        #region=====pub=====

        #region "Filegen Service On Demand"
        /// <summary>
        /// Records in the database that the calling executable is alive. The key is the product
        /// codes with colons turned into underscores, plus "_" and the template code: "FXD:FXO"
        /// with "T1" gives "FXD_FXO_T1". FileGenService builds its heart beat key the same way but
        /// upper-cases the template, so the two keys match only when the template code is already
        /// upper case.
        /// </summary>
        public void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams)
        {
            try
            {

                // Rebuilds the logger and database helper for this call, with a log subject made
                // from the product codes joined by underscores.
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"),
                        I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                oDBHelper.DB_Update_Heart_Beat_EXE(I_InterfaceParams.Product_Code.Replace(":", "_") + "_" + I_InterfaceParams.Template_Code,
                                                   I_InterfaceParams.App_UID);
            }
            catch (Exception ex)
            {
                // Any failure, including a null Product_Code or Template_Code, is wrapped in the
                // service exception type for the caller.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the heart beat status number the database holds for the same
        /// product-and-template key as Update_HeartBeat_Caller_Status; what each number means is
        /// decided by DB_Get_Heart_Beat_Status.
        /// </summary>
        public int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams)
        {
            try
            {

                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"),
                        I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                return oDBHelper.DB_Get_Heart_Beat_Status(I_InterfaceParams.Product_Code.Replace(":", "_") + "_" + I_InterfaceParams.Template_Code);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Loads settings for every colon-separated product code in the request and returns them as
        /// one list. Init_CommonVariable must run first, because it creates the tag table that
        /// Initialize_INTMAP_Settings fills and the empty list each product's rows are appended to.
        /// Calling this again therefore starts a new list rather than adding to the previous one.
        /// </summary>
        public List<INTMAP_Settings> Get_INTMAP_Settings(InterfaceParams I_InterfaceParams)
        {
            try
            {
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"),
                    I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                Init_CommonVariable();
                // Configuration is read again here because Init_CommonVariable has just replaced
                // oConfig_Data with an empty object. Any oConfig_Data set earlier on this instance
                // is overwritten.
                oConfig_Data = Get_Config_Data(I_InterfaceParams);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "INTMAP setting read...");
                // For "FXD:FXO" the rows of FXD are appended first, then those of FXO.
                string[] Product_Codes = I_InterfaceParams.Product_Code.Split(':');

                foreach (string Product_Code in Product_Codes)
                {
                    // CSVMappedEntityIDs is passed as the home entity filter. FileGenService fills
                    // it from the login manager before it calls this method.
                    Initialize_INTMAP_Settings(I_InterfaceParams.CSVMappedEntityIDs.ToString(), Product_Code, I_InterfaceParams.Template_Code);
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
        /// Writes through the class's current oLogger at every level except Debug_Log. A debug
        /// message is written only when oDebugFlag upper-cases to "Y", so a settings Debug_Flag_YN
        /// of "y" also enables it. With the default empty flag, the debug message is dropped.
        /// </summary>
        private void Write_Log(Logger oLog, Core_Log.LogType ologType, string messageText, string oDebugFlag = "")
        {
            switch (ologType)
            {
                case Core_Log.LogType.Error_log:
                    oLogger.WriteLog(ologType, messageText);
                    break;
                case Core_Log.LogType.Critical_log:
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
        /// Turns each settings row returned for one home entity list, product and template into an
        /// INTMAP_Settings object and appends it to oLstIntMap_Settings. Channel-specific fields
        /// are read only for the channel named in Export_Channel_Id. Every row is appended, but
        /// only rows that pass Validate_INTMAP_Setting get their template read and Tags_Info
        /// filled; an invalid row stays in the list with IsValid false. A failure on any row stops
        /// the remaining rows and reaches the caller wrapped in the service exception.
        /// </summary>
        private void Initialize_INTMAP_Settings(string Home_Entity_ID,string Product_Code, string Template_Code)
        {
            DataTable dt_IntMapSettings;
            INTMAP_Settings intmap_settings;
            string Export_Channel_Id = "";
            try
            {
                dt_IntMapSettings = new DataTable();
                dt_IntMapSettings = oDBHelper.DB_GetINTMAPSettings(Home_Entity_ID.ToString(), Product_Code, Template_Code);
                if (dt_IntMapSettings != null & dt_IntMapSettings.Rows.Count > 0)
                {
                    foreach (DataRow dr_IntMapSettings in dt_IntMapSettings.Rows)
                    {
                        try
                        {
                            intmap_settings = new INTMAP_Settings();
                            // The shared tag table is emptied for each row so one template's tags
                            // do not carry into the next. StartReadingTags fills it again, and
                            // Tags_Info receives it converted to a list.
                            dtTags_Info.Rows.Clear();
                            // Numeric ids go through Get_Int_Record_Value, so an empty or
                            // non-numeric id becomes 0 instead of throwing.
                            intmap_settings.FTDP_Id = Get_Int_Record_Value(dr_IntMapSettings, "FTDP_Id");
                            intmap_settings.Template_Id = Get_Int_Record_Value(dr_IntMapSettings, "Template_Id");
                            intmap_settings.Template_Code = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Template_Code");
                            intmap_settings.Template_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Template_Name");
                            intmap_settings.Product_Code = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Product_Code");
                            intmap_settings.Product_Id = Get_Int_Record_Value(dr_IntMapSettings, "Product_Id");
                            intmap_settings.Product_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Product_Name");
                            intmap_settings.Entity_Code = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Entity_Code");
                            intmap_settings.Entity_Id = Get_Int_Record_Value(dr_IntMapSettings, "Entity_Id");
                            intmap_settings.Entity_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Entity_Name");
                            intmap_settings.Event_Code = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Event_Code");
                            intmap_settings.Event_Id = Get_Int_Record_Value(dr_IntMapSettings, "Event_Id");
                            intmap_settings.Event_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Event_Name");
                            intmap_settings.Product_Event_Description = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Product_Event_Description");
                            intmap_settings.Export_Channel_Id = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Channel_Id");
                            intmap_settings.Export_Trade_Id = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Trade_Id_Format");
                            intmap_settings.Interface_MessageType = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Interface_MessageType");
                            intmap_settings.Archive_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Archive_Path");
                            intmap_settings.Auto_Export_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Auto_Export_YN");
                            intmap_settings.Active_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Active_YN");
                            intmap_settings.File_Sent_By = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "File_Sent_By");
                            intmap_settings.File_Sent_To = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "File_Sent_To");
                            intmap_settings.Local_File_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Local_File_Name");
                            intmap_settings.Local_Folder_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Local_Folder_Name");
                            intmap_settings.File_Generation_Method = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "File_Generation_Method");
                            Export_Channel_Id = "";
                            // The channel id is upper-cased before the switch, so "ftp" and "FTP"
                            // select the same case. An id that matches no case leaves every
                            // channel settings object unset.
                            Export_Channel_Id = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Channel_Id").ToUpper();
                            switch (Export_Channel_Id)
                            {
                                case "MQSERIES":        // MQ Series
                                    PelroRio_MQSeries_Settings fIQ_MQSeries_Settings = new PelroRio_MQSeries_Settings();
                                    // An empty port is left at its default because Convert.ToInt32
                                    // would throw on empty text. Any other non-numeric text still
                                    // throws and stops the settings load.
                                    if (!string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Port_Number")))
                                    {
                                        fIQ_MQSeries_Settings.Export_Port_Number = Convert.ToInt32(DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Port_Number"));
                                    }
                                    fIQ_MQSeries_Settings.Export_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Channel_Name");
                                    fIQ_MQSeries_Settings.Export_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Queue_Manager");
                                    fIQ_MQSeries_Settings.Export_Queue_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_Queue_Name");
                                    fIQ_MQSeries_Settings.Import_Port_Number = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_Port_Number");
                                    fIQ_MQSeries_Settings.Import_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_Channel_Name");
                                    fIQ_MQSeries_Settings.Import_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_Queue_Manager");
                                    fIQ_MQSeries_Settings.Import_Queue_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_Queue_Name");

                                    fIQ_MQSeries_Settings.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr_IntMapSettings, "SSL_Enabled");
                                    fIQ_MQSeries_Settings.ServerName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "MQ_SERVER_IP");
                                    intmap_settings.PelroRio_MQSeries_Settings = fIQ_MQSeries_Settings;
                                    break;
                                // For HTTP POST only the URL and credentials come from the row;
                                // the three variable-name fields are set to empty strings.
                                case "HTTP POST":       // HTTP Post
                                    PelroRio_HTTPPOST_Settings fIQ_HTTPPOST_Settings = new PelroRio_HTTPPOST_Settings();
                                    fIQ_HTTPPOST_Settings.URL = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Server_Name");
                                    fIQ_HTTPPOST_Settings.UserName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "UserName");
                                    fIQ_HTTPPOST_Settings.Password = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Password");
                                    fIQ_HTTPPOST_Settings.UserName_Variable = "";
                                    fIQ_HTTPPOST_Settings.Message_Variable = "";
                                    fIQ_HTTPPOST_Settings.Password_Variable = "";
                                    intmap_settings.PelroRio_HTTPPOST_Settings = fIQ_HTTPPOST_Settings;
                                    break;
                                case "E-MAIL": /* Email*/
                                    PelroRio_Email_Settings pelroRio_Email_Settings = new PelroRio_Email_Settings();
                                    pelroRio_Email_Settings.Default_Mail_Cc_Address = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Default_Mail_CC_Address");
                                    pelroRio_Email_Settings.Default_Mail_Sender_Address = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Default_Mail_Sender_Address");
                                    pelroRio_Email_Settings.Default_Mail_Sender_Password = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Default_Mail_Sender_Password");
                                    pelroRio_Email_Settings.Default_Mail_To_Address = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Default_Mail_To_Address");
                                    pelroRio_Email_Settings.Display_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Display_Name");
                                    pelroRio_Email_Settings.Outgoing_Mail_Server_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Outgoing_Mail_Server_Name");
                                    pelroRio_Email_Settings.Outgoing_Mail_Server_Port = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Outgoing_Mail_Server_Port");
                                    pelroRio_Email_Settings.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr_IntMapSettings, "SSL_Enabled");
                                    intmap_settings.PelroRio_Email_Settings = pelroRio_Email_Settings;
                                    break;
                                // FTP and SFTP share one settings object; both read the host from
                                // Server_Name and the port from FTP_Port_No.
                                case "FTP":
                                case "SFTP":           //"FTP/SFTP"
                                    PelroRio_FTP_Settings pelroRio_FTP_Settings = new PelroRio_FTP_Settings();
                                    pelroRio_FTP_Settings.HostName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Server_Name");
                                    pelroRio_FTP_Settings.UserName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "UserName");
                                    pelroRio_FTP_Settings.Password = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Password");
                                    pelroRio_FTP_Settings.Port_No = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "FTP_Port_No");
                                    pelroRio_FTP_Settings.Remote_File_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "FTP_Remote_File");
                                    pelroRio_FTP_Settings.Remote_Folder = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "FTP_Remote_Folder");
                                    pelroRio_FTP_Settings.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr_IntMapSettings, "SSL_Enabled");
                                    intmap_settings.PelroRio_FTP_Settings = pelroRio_FTP_Settings;
                                    break;
                                case "HARDDRIVE": // Hard Drive
                                    PelroRio_HardDrive_Settings pelroRio_HardDrive_Settings = new PelroRio_HardDrive_Settings();
                                    pelroRio_HardDrive_Settings.Export_File_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Export_File_Path");
                                    pelroRio_HardDrive_Settings.Import_File_Archive_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_File_Archive_Path");
                                    pelroRio_HardDrive_Settings.Import_File_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Import_File_Path");
                                    intmap_settings.PelroRio_HardDrive_Settings = pelroRio_HardDrive_Settings;
                                    break;
                                case "SONICMQ": //SONICMQ
                                    PelroRio_SonicMQ_Settings pelroRio_SonicMQ_Settings = new PelroRio_SonicMQ_Settings();
                                    pelroRio_SonicMQ_Settings.Communication_Mode = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "CommunicationMode");
                                    pelroRio_SonicMQ_Settings.Correlating_Method = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "CorrelatingMethod");
                                    pelroRio_SonicMQ_Settings.Password = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Password");
                                    pelroRio_SonicMQ_Settings.TimeOut = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Timeout");
                                    pelroRio_SonicMQ_Settings.URL = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Server_Name");
                                    pelroRio_SonicMQ_Settings.User_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "UserName");
                                    intmap_settings.PelroRio_SonicMQ_Settings = pelroRio_SonicMQ_Settings;
                                    break;
                                // The two API channel ids share one settings object and, like FTP,
                                // take the port from the FTP_Port_No column.
                                case "BRARARIA API":     // Brararia API
                                case "BRARARIA SSL API": // Brararia SSL
                                    PelroRio_BrarariaAPI_Settings pelroRio_BrarariaAPI_Settings = new PelroRio_BrarariaAPI_Settings();
                                    pelroRio_BrarariaAPI_Settings.Delivery_Mode = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "DeliveryMode");
                                    pelroRio_BrarariaAPI_Settings.Destination = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Destination");
                                    pelroRio_BrarariaAPI_Settings.Password = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Password");
                                    pelroRio_BrarariaAPI_Settings.Port_No = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "FTP_Port_No");
                                    pelroRio_BrarariaAPI_Settings.Queue_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "QueueName");
                                    pelroRio_BrarariaAPI_Settings.ServerName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Server_Name");
                                    pelroRio_BrarariaAPI_Settings.SSL_Protocal = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "SSLProtocol");
                                    pelroRio_BrarariaAPI_Settings.SSL_Trust_Store_Directory = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "SSLTrustStoreDirPath");
                                    pelroRio_BrarariaAPI_Settings.Topic_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "TopicName");
                                    pelroRio_BrarariaAPI_Settings.UserName = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "UserName");
                                    pelroRio_BrarariaAPI_Settings.VPN_Name = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "VPNName");
                                    intmap_settings.PelroRio_BrarariaAPI_Settings = pelroRio_BrarariaAPI_Settings;
                                    break;
                            }
                            intmap_settings.Condition_Type = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Condition_Type");
                            intmap_settings.Condition_Value = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Condition_Value");
                            intmap_settings.Condition_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Condition_YN");
                            intmap_settings.Debug_Flag_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Debug_Flag_YN");
                            // An empty debug flag is stored as "N", so Write_Log always receives
                            // an explicit Y or N style value from the settings.
                            if (intmap_settings.Debug_Flag_YN == "")
                            {
                                intmap_settings.Debug_Flag_YN = "N";
                            }
                            intmap_settings.GUI_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "GUI_YN");
                            intmap_settings.Heart_Beat_App_YN = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Heart_Beat_App_YN");
                            intmap_settings.Heart_Beat_Source_File_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Heart_Beat_Source_File_Path");
                            intmap_settings.IsValid = false;
                            intmap_settings.Log_File_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Log_File_Path");
                            intmap_settings.Output_Directory_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Output_Directory_Path");
                            intmap_settings.Output_File_Extension = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Output_File_Extension");
                            intmap_settings.Source_File_Extension = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Source_File_Extension");
                            intmap_settings.Source_File_Path = DB_Com_Methods.Get_Record_Value(dr_IntMapSettings, "Source_File_Path");
                            // Validation checks the file system and channel fields gathered above,
                            // so it must come after all of them are set.
                            intmap_settings.IsValid = Validate_INTMAP_Setting(intmap_settings);
                            if (intmap_settings.IsValid)
                            {
                                // StartReadingTags reads the template from Source_File_Path into
                                // sourceFileContent and fills dtTags_Info with the tags and their
                                // datatypes. The result is stored on the settings, and each deal
                                // later rebuilds its working table from it.
                                StartReadingTags(ref intmap_settings);
                                intmap_settings.Tags_Info = dtTags_Info.ToList<Tags_Info>();
                            }
                            // Rows are kept in database order; GetIntmapSettings returns the first
                            // one with a matching FTDP_Id.
                            oLstIntMap_Settings.Add(intmap_settings);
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
                dt_IntMapSettings = null;
            }

        }
        /// <summary>
        /// Returns true only when all of these hold: the output directory exists, the template file
        /// exists, and the channel id is one of the recognised names. For the message-queue channel
        /// the port and the three export queue fields are also checked. Any exception, such as a
        /// missing channel settings object, yields false instead of propagating.
        /// </summary>
        private bool Validate_INTMAP_Setting(INTMAP_Settings oIntmapSettings)
        {
            try
            {
                if (!Directory.Exists(oIntmapSettings.Output_Directory_Path))
                {
                    return false;
                }
                if (!File.Exists(oIntmapSettings.Source_File_Path))
                {
                    return false;
                }

                // Unrecognised ids fall to the default branch and make the row invalid. A new
                // channel id must therefore be added both here and in the reader switch of
                // Initialize_INTMAP_Settings.
                switch (oIntmapSettings.Export_Channel_Id.ToUpper())
                {
                    case "MQSERIES":        // MQ Series
                        if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Port_Number.ToString() == "")
                        {
                            return false;
                        }

                        if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Channel_Name.ToString() == "")
                        {
                            return false;
                        }

                        if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Manager.ToString() == "")
                        {
                            return false;
                        }
                        if (oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Name.ToString() == "")
                        {
                            return false;
                        }

                        break;
                    case "HTTP POST":       // HTTP Post
                    case "E-MAIL":          // Email
                    case "FTP":             //"FTP/SFTP"
                    case "SFTP":
                    case "HARDDRIVE":       // Hard Drive
                    case "SONICMQ":         //SONICMQ
                    case "BRARARIA API":       // Brararia API
                    case "BRARARIA SSL API":      // Brararia SSL

                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Linear search of the loaded settings by FTDP_Id; returns the first match. Returns null
        /// when the list is null, empty or has no match, and GenerateDocument then logs a missing
        /// setup and skips the deal.
        /// </summary>
        private INTMAP_Settings GetIntmapSettings(int IntmapSettingID)
        {
            if (this.oLstIntMap_Settings != null && this.oLstIntMap_Settings.Count > 0)
            {
                foreach (INTMAP_Settings intMapSetting in oLstIntMap_Settings)
                {
                    if (intMapSetting.FTDP_Id == IntmapSettingID)
                    {
                        return intMapSetting;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Reads each configuration key for the request's Home_Entity_ID from the entity
        /// configuration and converts it to text. SetDefaultConfigValues then normalises blanks and
        /// spellings, so callers can compare the flags directly with the Y and N constants.
        /// </summary>
        public Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams)
        {
            try
            {
                // Rebuilds the logger and database helper, replacing any that were set up earlier
                // on this instance.
                InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(":", "_"),
                        I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                Config_Data configdata = new Config_Data();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read start...");

                configdata.ENABLETIMEZONE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FilegenEnabletimezone, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_FILEGENDETAILSLOG = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_FileGenDetailsLog, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_INTERFACE_METHOD = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_INTERFACE_METHOD, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_MASTER_DATE_FORMAT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_MASTER_DATE_FORMAT, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_USETRISTATEOPTIONEXPORT = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_UseTriStateOptionExport, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_HEART_BEAT_EXE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_HEART_BEAT_EXE_INTERVAL, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_HEART_BEAT_SERVICE_INTERVAL = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_HEART_BEAT_SERVICE_INTERVAL, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP, I_InterfaceParams.Home_Entity_ID));
                configdata.FXC_Interface_Export_Event_Based_Message = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(FXC_Interface_Export_Event_Based_Message, I_InterfaceParams.Home_Entity_ID));
                SetDefaultConfigValues(ref configdata);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Config Settings read end...");
                return configdata;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Normalises every flag to the Y or N constant. A blank flag gets its default; "YES", or
        /// text matching the Y constant after upper-casing, gives Y; any other text gives N.
        /// Defaults are Y for USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP and N for the other flags. A
        /// blank date format becomes "dd-MMM-yyyy", blank or unknown interface methods become
        /// DEFAULT, and blank heart beat intervals become "300" and "120". Intervals and the date
        /// format are not validated. Exceptions are logged, leaving the remaining fields as read.
        /// </summary>
        private void SetDefaultConfigValues(ref Config_Data I_Config_Data)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_MASTER_DATE_FORMAT))
                {
                    I_Config_Data.FXC_MASTER_DATE_FORMAT = "dd-MMM-yyyy";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP))
                {
                    I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP = Core_Com.BOOLEAN_Y;
                }
                else
                {
                    // "yes", "Yes" and "YES" all become the Y constant here, while text such as
                    // "true" or "1" becomes N.
                    if (I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "YES" || I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP = Core_Com.BOOLEAN_N;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_Interface_Export_Event_Based_Message))
                {
                    I_Config_Data.FXC_Interface_Export_Event_Based_Message = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.FXC_Interface_Export_Event_Based_Message.ToUpper() == "YES" || I_Config_Data.FXC_Interface_Export_Event_Based_Message.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_Interface_Export_Event_Based_Message = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_Interface_Export_Event_Based_Message = Core_Com.BOOLEAN_N;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_USETRISTATEOPTIONEXPORT))
                {
                    I_Config_Data.FXC_USETRISTATEOPTIONEXPORT = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper() == "YES" || I_Config_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_USETRISTATEOPTIONEXPORT = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_USETRISTATEOPTIONEXPORT = Core_Com.BOOLEAN_N;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE))
                {
                    I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "YES" || I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE = Core_Com.BOOLEAN_N;
                    }
                }


                if (string.IsNullOrWhiteSpace(I_Config_Data.ENABLETIMEZONE))
                {
                    I_Config_Data.ENABLETIMEZONE = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.ENABLETIMEZONE.ToUpper() == "YES" || I_Config_Data.ENABLETIMEZONE.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.ENABLETIMEZONE = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.ENABLETIMEZONE = Core_Com.BOOLEAN_N;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN))
                {
                    I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == "YES" || I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN = Core_Com.BOOLEAN_N;
                    }
                }
                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_FILEGENDETAILSLOG))
                {
                    I_Config_Data.FXC_FILEGENDETAILSLOG = Core_Com.BOOLEAN_N;
                }
                else
                {
                    if (I_Config_Data.FXC_FILEGENDETAILSLOG.ToUpper() == "YES" || I_Config_Data.FXC_FILEGENDETAILSLOG.ToUpper() == Core_Com.BOOLEAN_Y)
                    {
                        I_Config_Data.FXC_FILEGENDETAILSLOG = Core_Com.BOOLEAN_Y;
                    }
                    else
                    {
                        I_Config_Data.FXC_FILEGENDETAILSLOG = Core_Com.BOOLEAN_N;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_INTERFACE_METHOD))
                {
                    I_Config_Data.FXC_INTERFACE_METHOD = FGM_DEFAULT;
                }
                else
                {
                    // The value is upper-cased before matching, so "heart_beat" is stored as
                    // HEART_BEAT. FileGenService and Update_HeartBeat_Status compare against these
                    // exact constants.
                    switch (I_Config_Data.FXC_INTERFACE_METHOD.ToUpper())
                    {
                        case FGM_HEART_BEAT:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_HEART_BEAT;
                            break;
                        case FGM_SQL_DEPENDENCY:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_SQL_DEPENDENCY;
                            break;
                        case FGM_EVENT_DRIVEN:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_EVENT_DRIVEN;
                            break;
                        case FGM_QUEUE_TABLE:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_QUEUE_TABLE;
                            break;
                        case FGM_DEFAULT:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_DEFAULT;
                            break;
                        default:
                            I_Config_Data.FXC_INTERFACE_METHOD = FGM_DEFAULT;
                            break;
                    }
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_HEART_BEAT_EXE_INTERVAL))
                {
                    I_Config_Data.FXC_HEART_BEAT_EXE_INTERVAL = "300";
                }

                if (string.IsNullOrWhiteSpace(I_Config_Data.FXC_HEART_BEAT_SERVICE_INTERVAL))
                {
                    I_Config_Data.FXC_HEART_BEAT_SERVICE_INTERVAL = "120";
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while   SetDefaultConfigValues " + ex.ToString());
            }
        }
        /// <summary>
        /// Resets the per-call working state. It creates a new empty tag table with five columns in
        /// a fixed order, the list of evaluated tag types, new request, config and settings
        /// objects, and an empty interface name. GetUdfDateTag writes datatype and format by column
        /// positions 2 and 4 of this table, so the column order must stay as is. Anything loaded on
        /// the instance before this call is discarded unless assigned again afterwards.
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
            oInterfaceParams = new InterfaceParams();
            oConfig_Data = new Config_Data();
            oLstIntMap_Settings = new List<INTMAP_Settings>();
            oInterface_Name = String.Empty;
        }
        /// <summary>
        /// Creates a new logger and a new database helper bound to it, replacing the current ones.
        /// The log folder is logfilepath when that folder exists, otherwise the folder part of
        /// ServiceLogPath from the LOG section of the INI file. The log subject is
        /// product_template_user_EXP when Interface_Method is not blank, otherwise
        /// product_template_EXP; "FXD", "T1" and user "U1" give "FXD_T1_U1_EXP". If building the
        /// logger from the INI level and format throws, it falls back to level DEBUG with the
        /// INTERNAL format.
        /// </summary>
        private void InitializeClassObject(string Interface_Method, string product_code, string template_code, string userid, string logfilepath = "", string debugYN = "")
        {
            string logsubject = "";
            // A folder that does not exist is not created. Instead it is replaced by the INI
            // folder, so a settings Log_File_Path missing on disk writes to the service log
            // folder.
            if (!(logfilepath == null || logfilepath == ""))
            {
                if (Directory.Exists(logfilepath) == false)
                {
                    logfilepath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }
            }
            else
            {
                logfilepath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            }

            if (Interface_Method.Trim() != "")
            {
                logsubject = product_code + "_" + template_code + "_" + userid + "_EXP";
            }
            else
            {
                logsubject = product_code + "_" + template_code + "_EXP";
            }
            oLogger = null;
            if (oLogger == null)
            {
                try
                {
                    if (debugYN == Core_Com.BOOLEAN_Y)
                    {
                        oLogger = new Logger(userid,
                            logsubject,
                            "",
                            logfilepath,
                            false,
                            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                            PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    }
                    else
                    {
                        oLogger = new Logger(userid,
                        logsubject,
                        "",
                        logfilepath,
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    }
                }
                catch(Exception ex)
                {
                    oLogger = new Logger(userid, logsubject, "", logfilepath, false, "DEBUG", INTERNAL); 
                }
            }
            // The helper is rebuilt so its database logging follows the new logger instead of the
            // previous log file.
            oDBHelper = new DB_Common_Function(oLogger);

        }
        /// <summary>
        /// Returns the caller's address from the current WCF operation's remote endpoint property,
        /// with colons and percent signs removed. An IPv6 address with a zone index therefore
        /// becomes one run of hex digits followed by the zone number. Outside a service operation
        /// there is no current context, and the resulting exception makes it return an empty
        /// string.
        /// </summary>
        private string getClientIPAddress()
        {
            try
            {
                OperationContext context = OperationContext.Current;
                MessageProperties prop = context.IncomingMessageProperties;
                RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)prop[RemoteEndpointMessageProperty.Name];
                return endpoint.Address.Replace(":", "").Replace("%", "");
            }
            catch(Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                
            }
        }
        /// <summary>
        /// Calls FileGenService synchronously on the calling thread and returns only after it
        /// finishes. The task completes with true whenever FileGenService returns, since that
        /// method logs its errors instead of rethrowing them.
        /// </summary>
        public async Task<bool> AsyncFileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
        {
            FileGenService(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
            return true;
        }
        /// <summary>
        /// XML-serialises an object of type t to a string for logging. The empty
        /// prefix-to-namespace mapping suppresses the default xsi and xsd namespace declarations on
        /// the root element. Any serialisation failure returns an empty string.
        /// </summary>
        private string Serialize(object oMessage , Type t)
        {
            XmlSerializer serializer;
            XmlSerializerNamespaces ns;
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                using (TextWriter writer = new StringWriter(stringBuilder))
                {
                    serializer.Serialize(writer, oMessage, ns);
                }
                return stringBuilder.ToString();
            }
            catch(Exception ex)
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
        /// Generates the interface messages for the pending deals of the configured products and template,
        /// once or repeatedly while running in heart beat mode.
        /// </summary>
        /// <param name="I_InterfaceParams">
        ///     <c>InterfaceParams</c>
        /// </param>
        public void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
        {
            // Order matters here. Init_CommonVariable first clears state. Configuration and
            // settings are then taken from the caller or loaded, and the request is stored in
            // oInterfaceParams; only then is the logger built for the combined interface name.
            // EVENT_DRIVEN requests always reload configuration and settings and ignore the
            // arguments; other methods use the passed objects and load only what is missing. In
            // heart beat mode, chosen by configuration, products are processed in a loop;
            // otherwise each product is processed once.
            try
            {
                Init_CommonVariable();
                // When no mapped entity ids are given they come from the login manager for
                // App_UID, and the value is written back onto the caller's request object.
                if(I_InterfaceParams.CSVMappedEntityIDs == null || I_InterfaceParams.CSVMappedEntityIDs.ToString() == "")
                {
                    PelroRio_Login_Entity_Manager ioLogin_Manager = new PelroRio_Login_Entity_Manager(I_InterfaceParams.App_UID);
                    I_InterfaceParams.CSVMappedEntityIDs = ioLogin_Manager.CSVMappedEntityIDs;
                }
                // Get_INTMAP_Settings runs Init_CommonVariable and Get_Config_Data again, so in
                // this branch oConfig_Data ends up as the second fresh read.
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN)
                {
                    oConfig_Data = Get_Config_Data(I_InterfaceParams);
                    oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                }
                else
                {
                    // ToList makes a new list that holds the same settings objects. Changing the
                    // list here does not affect the caller's list, but changes to a settings
                    // object are shared.
                    oLstIntMap_Settings = I_INTMAP_SETTINGS == null ? null : I_INTMAP_SETTINGS.ToList();
                    oConfig_Data = I_ConfigData;
                }
                if (oConfig_Data == null)
                {
                    oConfig_Data = new Config_Data();
                    oConfig_Data = Get_Config_Data(I_InterfaceParams);
                }
                // Loading settings here also reloads oConfig_Data through Init_CommonVariable and
                // Get_Config_Data. A configuration passed in by the caller is therefore replaced
                // whenever the settings list was null or empty.
                if (oLstIntMap_Settings == null || oLstIntMap_Settings.Count == 0)
                {
                    oLstIntMap_Settings = new List<INTMAP_Settings>();
                    oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                }
                oInterfaceParams = I_InterfaceParams;
                // Joins the product codes with underscores and appends the upper-cased template:
                // "FXD:FXO" with "t1" gives "FXD_FXO_T1". This name keys the heart beat records.
                oInterface_Name = oInterfaceParams.Product_Code.Replace(":","_") + "_" +  oInterfaceParams.Template_Code.ToString().ToUpper();
                InitializeClassObject(I_InterfaceParams.Interface_Method, oInterface_Name,
                oInterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                // An event-driven request is dropped when FXC_Interface_Export_Event_Based_Message
                // is N, which is also its default when unset.
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN && oConfig_Data.FXC_Interface_Export_Event_Based_Message.ToUpper() == Core_Com.BOOLEAN_N)
                {
                    oLogger.LogInformationMessage(" Event driven filegen config value : " + oConfig_Data.FXC_Interface_Export_Event_Based_Message.ToUpper() + " . Skip the request!!!!");
                    return;
                }
                oLogger.LogInformationMessage(" Interface Method : " + I_InterfaceParams.Interface_Method.ToUpper());

                // For event-driven calls the whole request is logged as XML. A logging failure is
                // swallowed so it cannot stop generation.
                if (I_InterfaceParams.Interface_Method.ToUpper() == FGM_EVENT_DRIVEN)
                {
                    try
                    {
                        oLogger.LogInformationMessage(" Deal nos received for file generation. " + Serialize(oInterfaceParams, typeof(InterfaceParams)));
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // Get Document_Generation_Type Value from interface setting

                Documnet_Generation_Type = oInterfaceParams.Documnet_Generation_Type;
                // A missing generation type is treated as N, meaning one timestamped file per
                // deal; empty text and null are checked separately.
                if (Documnet_Generation_Type == "")
                {
                    Documnet_Generation_Type = Core_Com.BOOLEAN_N;
                }
                if (Documnet_Generation_Type == null)
                {
                    Documnet_Generation_Type = Core_Com.BOOLEAN_N;
                }
                // The rounding table is emptied for each run; GetCurrencyRounding reads it when a
                // tag's format is RATE, ALT or DEP.
                CcyRoundingValues = new DataTable();
                
                // Heart beat mode depends on the configured FXC_INTERFACE_METHOD, not the
                // request's Interface_Method. An event-driven request can therefore still loop
                // when configuration says HEART_BEAT.
                if (oConfig_Data.FXC_INTERFACE_METHOD.ToUpper() == FGM_HEART_BEAT)
                {
                    string[] Product_Codes = I_InterfaceParams.Product_Code.Split(':');
                    // Each pass stamps the heart beat and processes every product. It then
                    // compares the age of the caller's heart beat with
                    // FXC_HEART_BEAT_EXE_INTERVAL; with the default 300, a caller silent for more
                    // than 300 seconds ends the loop. Otherwise the thread sleeps Interval seconds
                    // before the next pass.
                    for (; ; )
                    {
                        Update_HeartBeat_Status(oInterface_Name);

                        foreach (string Product_Code in Product_Codes)
                        {
                            try
                            {
                                // oInterfaceParams is the caller's request object, so this also
                                // changes I_InterfaceParams.Product_Code. The codes were split
                                // beforehand, so later passes still see every product.
                                oInterfaceParams.Product_Code = Product_Code;
                                // A fresh logger for each product gives each product its own log
                                // subject, while GenerateDocument still receives the combined
                                // interface name for heart beat updates.
                                InitializeClassObject(I_InterfaceParams.Interface_Method, Product_Code, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                                GenerateDocument(oInterface_Name);
                            }
                            catch (Exception ex)
                            {
                                // A failure in one product is logged and the next product still
                                // runs; the finally block stamps the heart beat even after a
                                // failure.
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while product code : " + Product_Code + " error - " + ex.ToString());
                            }
                            finally
                            {
                                Update_HeartBeat_Status(oInterface_Name);
                            }
                        }
                        // Convert.ToInt32 throws on a non-numeric interval, which ends the whole
                        // call through the outer catch rather than only this pass.
                        if (oDBHelper.DB_Get_Binary_Service_Time_Diff(oInterface_Name) > Convert.ToInt32(oConfig_Data.FXC_HEART_BEAT_EXE_INTERVAL))
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Caller binary not responding from last " + oDBHelper.DB_Get_Binary_Service_Time_Diff(oInterface_Name) + " seconds.");
                            break;
                        }
                        // Interval comes from the request in seconds, so a value of 30 sleeps
                        // 30000 ms; a value of 0 starts the next pass at once.
                        Thread.Sleep(Convert.ToInt32(oInterfaceParams.Interval) * 1000);
                    }
                }
                else
                {
                    string[] Product_Codes = I_InterfaceParams.Product_Code.Split(':');

                    // Single pass for methods other than heart beat. Each product is processed
                    // once, and an error in one product is logged without stopping the others.
                    foreach (string Product_Code in Product_Codes)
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
                // Both the full exception and its innermost base exception are logged; nothing is
                // rethrown, so the caller sees the failure only in the log.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.ToString());
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.GetBaseException());
            }
        }
        /// <summary>
        /// Writes the table with its inline schema to a memory stream and reads it back as text for
        /// debug logging. Any failure returns a fixed error text instead of throwing.
        /// </summary>
        public string ConvertDatatableToXML(DataTable dt)
        {
            try
            {
                string xmlstring = "";
                MemoryStream ms = new MemoryStream();
                dt.WriteXml(ms, true);
                // WriteXml leaves the position at the end of the stream, so it must be rewound;
                // otherwise ReadToEnd would return an empty string.
                ms.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(ms);
                xmlstring = sr.ReadToEnd();
                return xmlstring;
            }
            catch (Exception ex)
            {
                return "Error while generate datatable to xml strig.";
            }
        }
        /// <summary>
        /// Serialises any object with DataContractSerializer into a string, used to log the file
        /// monitor structure. Unlike Serialize, it lets exceptions propagate to the caller.
        /// </summary>
        private string SerializeToString(object objectToSerialize)
        {
            DataContractSerializer dcs = new DataContractSerializer(objectToSerialize.GetType());
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(builder);
            dcs.WriteObject(writer, objectToSerialize);
            // Closing the writer flushes buffered XML into the builder; reading the builder before
            // this could return incomplete text.
            writer.Close();
            return builder.ToString();
        }
        /// <summary>
        /// Processes every pending deal for oInterfaceParams' current product code. For each row it
        /// resets deal state, picks the settings by FTDP_ID and names the output file, then skips
        /// deals already generated. Remaining deals have their tags filled and evaluated, and the
        /// file is written and exported. Each deal runs inside its own catch, so a failing deal is
        /// logged and the loop moves on, and the heart beat is stamped after every deal.
        /// </summary>
        private void GenerateDocument(string interface_name)
        {
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Start the GenerateDocument.");
                DataTable dtDealInfo = new DataTable();
                // Export_Pending_Flag and Deal_No narrow the query to the current product. When
                // the helper returns false the run logs "No deals found." and still stamps the
                // heart beat.
                bool result = oDBHelper.GetDealNosForFileGeneration(oInterfaceParams.Template_Code, oInterfaceParams.CSVMappedEntityIDs, oInterfaceParams.Export_Pending_Flag, oInterfaceParams.Product_Code, oInterfaceParams.Deal_No, ref dtDealInfo);
                if (result)
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, dtDealInfo.Rows.Count.ToString() + "  deals found. ");
                    foreach (DataRow dr in dtDealInfo.Rows)
                    {
                        try
                        {
                            // Clearing first keeps the file name, content, tag table and caches of
                            // the previous deal out of this one, even if that deal failed partway.
                            InitializeDealsVariable();
                            // FTDP_ID must be numeric; otherwise Convert.ToInt32 throws and the
                            // deal is logged as failed.
                            oIntMap_Settings = GetIntmapSettings(Convert.ToInt32(DB_Com_Methods.Get_Record_Value(dr, "FTDP_ID")));
                            STP_Deal_No = DB_Com_Methods.Get_Record_Value(dr, "STP_Deal_No");
                            if (oIntMap_Settings == null)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal no : " + STP_Deal_No);
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Intmap setup not found for deal no : " + STP_Deal_No + " and entity code : " + DB_Com_Methods.Get_Record_Value(dr, "Entity_Code"));
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal no : " + STP_Deal_No);
                                continue;
                            }
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Config 'USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP' Value : " + oConfig_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper(), oIntMap_Settings.Debug_Flag_YN);
                            // With the log path taken from settings, the logger and database
                            // helper are rebuilt in Log_File_Path for this deal. If that folder is
                            // missing they fall back to the INI folder, and they stay in place
                            // until the next rebuild.
                            if (oConfig_Data.FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == Core_Com.BOOLEAN_Y)
                            {
                                InitializeClassObject(oInterfaceParams.Interface_Method, oInterfaceParams.Product_Code, oInterfaceParams.Template_Code, oInterfaceParams.App_UID, oIntMap_Settings.Log_File_Path);
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal : " + STP_Deal_No);
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> Deal : " + STP_Deal_No);
                            }
                            Option_ID = DB_Com_Methods.Get_Record_Value(dr, "Option_ID");
                            Leg_Deal_No = DB_Com_Methods.Get_Record_Value(dr, "Leg_Deal_No");
                            dtTags_Info = oIntMap_Settings.Tags_Info.ToDataTable();
                            // A new GUID for each deal; every UNIQUEID tag in this deal's message
                            // resolves to it.
                            UniqueMessageRef_ID = System.Guid.NewGuid().ToString();
                            #region This is to get output filename
                            // The folder and the generated name are joined with a backslash; the
                            // name comes from Get_Target_FileName and depends on the generation
                            // type.
                            TargetFileName = oIntMap_Settings.Output_Directory_Path + "\\" + (Get_Target_FileName());
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Output file name : " + TargetFileName, oIntMap_Settings.Debug_Flag_YN);
                            // A missing output folder skips the deal before anything is written.
                            // This is checked per deal, independent of the check made when the
                            // settings were validated.
                            if ((Directory.Exists(oIntMap_Settings.Output_Directory_Path) == false))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Critical_log, "Output directory path '" + oIntMap_Settings.Output_Directory_Path + "' not exists.");
                                continue;
                            }
                            #endregion
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Before Interface message generation validation.", oIntMap_Settings.Debug_Flag_YN);
                            // If the database already holds a generated message for this deal,
                            // template, entity, product and event, the deal is skipped. A deal
                            // that appears again in a later pass is therefore not generated twice.
                            if (oDBHelper.DB_Get_Message_Status(System.Convert.ToInt32(STP_Deal_No), oIntMap_Settings.Template_Id, oIntMap_Settings.Entity_Id, oIntMap_Settings.Product_Id, oIntMap_Settings.Event_Id, oIntMap_Settings.Product_Code))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Warning_Log, "Interface message already generated for deal no '" + STP_Deal_No + "' and event code '" + oIntMap_Settings.Event_Code + "' .");
                                continue;
                            }
                            // The working table is rebuilt from the stored tag list just before
                            // use; a null result is logged and the deal is skipped.
                            dtTags_Info = oIntMap_Settings.Tags_Info.ToDataTable();
                            if (dtTags_Info == null)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Tag Info Blank.");
                                continue;
                            }
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Tags Lib Info : " + ConvertDatatableToXML(dtTags_Info), oIntMap_Settings.Debug_Flag_YN);
                            // Values must be filled from the deal query before EvaluateUdfTags,
                            // because IF and FORMULA tags read the filled values of the database
                            // tags they reference.
                            GetTagValues();
                            #region This is to evaluate functions, formulas and formatting of the tags
                            Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Evaluate Function,Formula,Formatting etc ", oIntMap_Settings.Debug_Flag_YN);
                            EvaluateUdfTags();
                            #endregion
                            // Runs after evaluation because FormatTagInfoDatatable, reached from
                            // EvaluateUdfTags, turns a missing datatype into the empty string this
                            // check matches. A match throws, and the deal ends without a file.
                            InsertTagNotFoundMessageInTagsInfoDt();
                            #region This is to replace the tags with value from source file
                            // Writes the output file, and ExportFile afterwards requires that file
                            // to exist.
                            ReplaceTags();
                            #endregion
                            #region This is to export file on specific channel
                            ExportFile();
                            #endregion
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal : " + STP_Deal_No);
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Processing end with error for Deal : " + STP_Deal_No);
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while generate document : " + ex.ToString());
                        }
                        finally
                        {
                            // The heart beat is stamped after every deal, whether it succeeded or
                            // failed.
                            Update_HeartBeat_Status(interface_name);
                        }
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "No deals found.");
                    Update_HeartBeat_Status(interface_name);
                }
            }
            catch (Exception ex)
            {
                // Only failures outside the per-deal catch, mainly the deal query itself, reach
                // this point; they are rethrown to FileGenService's per-product catch.
                throw ex;
            }
            finally
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "End the GenerateDocument.");
            }
        }
        /// <summary>
        /// Runs the pending-deal query once per colon-separated product code and returns all rows
        /// as one list of QUEUE_TABLE items, in product order. Errors are logged, and the items
        /// gathered so far are returned. The logger is cleared at the end, so any later use of
        /// oLogger on this instance needs InitializeClassObject first.
        /// </summary>
        public List<QUEUE_TABLE> Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams)
        {
            DataTable dtDealInfo;
            List<QUEUE_TABLE> lstQueueTable = null;
            try
            {
                lstQueueTable = new List<QUEUE_TABLE>();
                string[] Product_Codes = I_InterfaceParams.Product_Code.Split(':');

                foreach (string product_code in Product_Codes)
                {
                    dtDealInfo = new DataTable("MyDummy");
                    // The log subject uses all product codes joined by underscores and is the same
                    // on every pass; the query itself takes one product code at a time.
                    InitializeClassObject(I_InterfaceParams.Interface_Method, I_InterfaceParams.Product_Code.Replace(':', '_'), I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                    bool result = oDBHelper.GetDealNosForFileGeneration(I_InterfaceParams.Template_Code, I_InterfaceParams.CSVMappedEntityIDs, I_InterfaceParams.Export_Pending_Flag,
                            product_code, I_InterfaceParams.Deal_No, ref dtDealInfo);
                    if (result == true)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, dtDealInfo.Rows.Count.ToString() + "  deals found. ");
                        // Rows are mapped to QUEUE_TABLE objects by the ToList extension. A query
                        // that returns false adds nothing for that product, and the loop
                        // continues.
                        List<QUEUE_TABLE> reslist = dtDealInfo.ToList<QUEUE_TABLE>().ToList();
                        foreach (QUEUE_TABLE item in reslist)
                        {
                            lstQueueTable.Add(item);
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
            return lstQueueTable;
        }
        /// <summary>
        /// Substitutes each tag's value for its TAGS text in the template content and writes the
        /// result to TargetFileName. Matching uses the exact text read from the template, with a
        /// binary, case-sensitive comparison. Nothing is written when the template content is
        /// blank; TargetFileContent then stays empty, and ExportFile reports a missing file unless
        /// a file of that name already exists.
        /// </summary>
        private void ReplaceTags()
        {
            string strFileContent = string.Empty;
            try
            {
                strFileContent = oIntMap_Settings.sourceFileContent;
                foreach (DataRow tagRow in dtTags_Info.Rows)
                {
                    // Start 1 and count -1 replace every occurrence, so a tag used three times in
                    // the template is filled three times with the same value.
                    strFileContent = Strings.Replace(strFileContent, tagRow["TAGS"].ToString(), Convert.ToString(tagRow["TAG_VALUE"]), 1, -1, CompareMethod.Binary);
                }
                if(!string.IsNullOrEmpty(Strings.Trim(oIntMap_Settings.sourceFileContent)))
                {
                    #region This is to get output message
                    //Added to Update TargetFileContent
                    TargetFileContent = strFileContent;
                    #endregion
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Document Generation type : " + Documnet_Generation_Type, oIntMap_Settings.Debug_Flag_YN);
                    // N creates or overwrites the file with the content alone. Y appends the
                    // content followed by a new line, creating the file on the first call. Any
                    // other value writes nothing.
                    switch (Documnet_Generation_Type)
                    {
                        case Core_Com.BOOLEAN_N:
                            File.WriteAllText(TargetFileName, strFileContent);
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "File generated '" + TargetFileName + "' successfully.");
                            break;
                        case Core_Com.BOOLEAN_Y:
                            //Check previous file exist or not
                            if (File.Exists(TargetFileName))
                            {
                                //If File already exist
                                File.AppendAllText(TargetFileName, strFileContent);
                                // After three appends to one name, the file holds three message
                                // blocks, each ended by a new line.
                                File.AppendAllText(TargetFileName, Environment.NewLine);
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            else
                            {
                                //If file doesn't exist

                                if (String.IsNullOrEmpty(strFileContent))
                                {
                                    //If previous file doesn't exists and strFileContent(content structure) is empty
                                    File.WriteAllText(TargetFileName, strFileContent);
                                    File.AppendAllText(TargetFileName, Environment.NewLine);
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                                }
                                else
                                {
                                    //If previous file doesn't exists and strFileContent(content structure) is not empty
                                    File.WriteAllText(TargetFileName, strFileContent);
                                    File.AppendAllText(TargetFileName, Environment.NewLine);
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
        /// This function will insert TagNotFoundMessage in tag info datatable
        /// </summary>
        /// <remarks></remarks>
        public void InsertTagNotFoundMessageInTagsInfoDt()
        {
            // Finds rows whose datatype is an empty string: tags neither recognised as an
            // evaluated type nor found in the column metadata. The first such row gets "<tag> Tag
            // Not Found" as its value, and an exception with the same text is thrown. The deal
            // therefore stops before ReplaceTags writes anything, and only the first unmatched tag
            // is named.
            DataRow[] tagNotFoundRow = null;
            try
            {
                if (dtTags_Info != null && dtTags_Info.Rows.Count > 0)
                {
                    tagNotFoundRow = dtTags_Info.Select("TAGS_DATATYPE=''");
                    if (tagNotFoundRow.Length > 0)
                    {
                        foreach (DataRow tagRow in tagNotFoundRow)
                        {
                            tagRow["Tag_VALUE"] = tagRow["TAGS"] + " Tag Not Found";
                            tagRow.AcceptChanges();
                            throw new Exception(tagRow["TAGS"] + " Tag Not Found");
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
        /// Builds Product_Template_Event_Deal_&lt;ddMMyyyy&gt;_&lt;hhmmss&gt;.&lt;extension&gt; for
        /// N. Product "FXD", template "T1", event "NEW", deal "1001" and extension "xml" give
        /// FXD_T1_NEW_1001_ddMMyyyy_hhmmss.xml, with the current date and time filled in. The Y
        /// form drops the time part, so every call for that deal on the same day returns the same
        /// name and ReplaceTags appends. The extension is stored without its dot, which is added
        /// here.
        /// </summary>
        public string Get_Target_FileName()
        {
            if (Documnet_Generation_Type == Core_Com.BOOLEAN_N)
            {
                return oIntMap_Settings.Product_Code + "_" +
                       oIntMap_Settings.Template_Code + "_" +
                       oIntMap_Settings.Event_Code + "_" +
                       STP_Deal_No + "_" +
                       System.DateTime.Now.ToString("ddMMyyyy") + "_" +
                       System.DateTime.Now.ToString("hhmmss") + "." +
                       oIntMap_Settings.Output_File_Extension;
            }
            else
            {
                return oIntMap_Settings.Product_Code + "_" +
                       oIntMap_Settings.Template_Code + "_" +
                       oIntMap_Settings.Event_Code + "_" +
                       STP_Deal_No + "_" +
                       System.DateTime.Now.ToString("ddMMyyyy") + "." +
                       oIntMap_Settings.Output_File_Extension;
            }
        }
        /// <summary>
        /// This function updates heart beat status for interface
        /// </summary>
        /// <param name="InterfaceName"></param>
        /// <remarks></remarks>
        private void Update_HeartBeat_Status(string InterfaceName)
        {
            // Stamps the heart beat for the interface name only when the configured method is
            // HEART_BEAT; in every other mode it does nothing. A false result or an exception is
            // logged and never stops processing.
            try
            {
                if (oConfig_Data.FXC_INTERFACE_METHOD.ToUpper() == FGM_HEART_BEAT)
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
        /// Replaces the rounding table with a new one that has Currency and Rounding columns and no
        /// rows.
        /// </summary>
        public void InsertCcyRoundingInDatatable()
        {
            try
            {
                CcyRoundingValues =new DataTable();
                DataTable dtCcyRoundingValues = CcyRoundingValues;
                
                dtCcyRoundingValues.Columns.Add("Currency");
                dtCcyRoundingValues.Columns.Add("Rounding");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// Sends the current message to the channel named in the settings and returns whether it
        /// went out. Email and FTP pass the content and file name to their export classes. The hard
        /// drive channel copies the written file, and the queue channel pushes TargetFileContent.
        /// Exceptions inside a branch are logged and return false, so ExportFile only sees the
        /// boolean.
        /// </summary>
        public bool Export_File()
        {
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Export Channel : " + oIntMap_Settings.Export_Channel_Id.ToString().ToUpper());

                bool result = false;

                switch (oIntMap_Settings.Export_Channel_Id.ToString().ToUpper())
                {
                    case "MQSERIES": // MQ Series 

                        try
                        {
                            // Uses one-way mode with MessageID_To_CorrelationID. The receiver
                            // queue fields are filled from the import settings, but only the push
                            // result decides success.
                            IBMWebSphere webSphere = new IBMWebSphere(CommunicationMode.ONEWAY, MQMethod.MessageID_To_CorrelationID);
                            webSphere.SenderQueueManagerName = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Manager;
                            webSphere.SenderQueueChannelName = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Channel_Name;
                            webSphere.SenderQueueName = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Name;

                            webSphere.ReceiverQueueName = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Name;
                            webSphere.ReceiverQueueManagerName = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Manager;
                            webSphere.ReceiverQueueChannelName = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Channel_Name;

                            webSphere.IBMMessageCharacterSet = "";
                            webSphere.SendMessage = TargetFileContent;

                            webSphere.ServerIP = oIntMap_Settings.PelroRio_MQSeries_Settings.ServerName;
                            webSphere.ServerPortNumber = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Port_Number;
                            // A false push is logged and returned as false, and ExportFile then
                            // stores N as the tri-state value if that option is on.
                            if (webSphere.ASynchronousMessagePush())
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Message put sucessfully on MQ.");
                                result = true;
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Failed to put message on MQ.");
                            }
                            return result;
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Error while connecting to Queue Manager Name : " + oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Manager + " & Queue name : " + oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Name);
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while put message on queue " + ex.ToString());
                            return false;
                        }
                    case "E-MAIL": // Email
                        try
                        {
                            EmailExport oExp = new EmailExport();

                            // A false result breaks out of the switch, so the method returns false
                            // without logging a separate failure.
                            if (oExp.Export(oIntMap_Settings, TargetFileContent, TargetFileName))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while email sending...." + ex.ToString());
                            return false;
                        }

                    case "FTP": //"FTP/SFTP"
                        try
                        {
                            FTPExport oExp = new FTPExport();

                            if (oExp.Export(oIntMap_Settings, TargetFileContent, TargetFileName))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while email sending...." + ex.ToString());
                            return false;
                        }
                    case "HARDDRIVE": // Hard Drive
                        // The target folder must already exist, since it is not created here. The
                        // copy overwrites a file of the same name, and success is confirmed by
                        // checking that the copied file exists.
                        if ((Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString()) == true))
                        {
                            try
                            {
                                File.Copy(TargetFileName, oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName), true);
                                if ((File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName)) == true))
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Error_log, "File '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName) + "' export successfully.");
                                    result = true;
                                }
                                else
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Error_log, "File '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" + Path.GetFileName(TargetFileName) + "' export failed.");
                                    result = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while export file to harddrive  : " + ex.ToString());
                                result = false;
                                break;
                            }
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Export directory '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString() + "' does not exists.");
                            result = false;
                        }
                        break;
                    case "SONICMQ": //SONICMQ
                        // SONICMQ and both Brararia channels return false without sending. With
                        // tri-state export on, their monitor row is flagged "N".
                        break;
                    case "BRARARIA API": // Brararia API
                        break;
                    case "BRARARIA SSL API": // Brararia SSL
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error While Export_File to channel : " + ex.ToString());

                return false;
            }
        }
        /// <summary>
        /// Builds the monitor record for the current deal from the deal fields, the settings and
        /// the request. The record is active, with file type Data and creation mode System, and
        /// carries the output path, the caller's IP, and the entity and product ids. The message
        /// text is stored only when FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE upper-cases to "Y";
        /// otherwise an empty string. Any failure, such as a non-numeric deal number, is rethrown
        /// as a plain Exception carrying the caught exception's full text.
        /// </summary>
        private FXC_TELVODEX_Interface_File_Monitor Fill_FXC_File_Monitor()
        {
            try
            {

                FXC_TELVODEX_Interface_File_Monitor file_Monitor = new FXC_TELVODEX_Interface_File_Monitor();

                file_Monitor.FIM_Deal_No = Convert.ToInt32(STP_Deal_No);
                file_Monitor.FIM_Leg_Deal_No = Leg_Deal_No;
                file_Monitor.FIM_Active_YN = Core_Com.BOOLEAN_Y;
                file_Monitor.FIM_File_Type = "Data";
                file_Monitor.FIM_Template_ID = oIntMap_Settings.Template_Id;
                file_Monitor.FIM_Event_ID = oIntMap_Settings.Event_Id;
                file_Monitor.FIM_File_Creation_Mode = "System";
                file_Monitor.FIM_File_Sent_By = oIntMap_Settings.File_Sent_By;
                file_Monitor.FIM_File_Sent_To = oIntMap_Settings.File_Sent_To;
                file_Monitor.FIM_Created_By = oInterfaceParams.App_UID;
                file_Monitor.FIM_IP_Address = getClientIPAddress();
                file_Monitor.FIM_OutputFile_Path = TargetFileName;
                if (oConfig_Data.FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "Y")
                {
                    file_Monitor.FIM_Trade_Export_Message = TargetFileContent;
                }
                else
                {
                    file_Monitor.FIM_Trade_Export_Message = "";
                }
                file_Monitor.FIM_Entity_ID = oInterfaceParams.Home_Entity_ID;
                file_Monitor.FIM_Product_ID = oIntMap_Settings.Product_Id;
                return file_Monitor;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Records the written file in the monitor table, then, when Auto_Export_YN is the Y
        /// constant, sends it and records the outcome. With tri-state export on, FIM_Misc3 is set
        /// to Y before the send, then to P after a successful send or N after a failed one. Each of
        /// these values is stored through a TRI-STATE call, and a failed TRI-STATE write ends the
        /// method at that point. Nothing is recorded when the output file is missing or the
        /// FILEGENERATED write does not succeed.
        /// </summary>
        private void ExportFile()
        {
            try
            {
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Inside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
                FXC_TELVODEX_Interface_File_Monitor file_monitor = new FXC_TELVODEX_Interface_File_Monitor();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Export process start for file " + TargetFileName + ".");
                // Checks the path ReplaceTags wrote to. When the template content was blank no
                // file exists, and the deal ends with a warning.
                if (File.Exists(TargetFileName))
                {
                    file_monitor = new FXC_TELVODEX_Interface_File_Monitor();
                    file_monitor = Fill_FXC_File_Monitor();
                    if (file_monitor == null)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "File Monitor structure blank.");
                        return;
                    }
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Monitor table insert update structure : " + SerializeToString(file_monitor), oIntMap_Settings.Debug_Flag_YN);

                    // The same object is passed by reference to this call and every later one, so
                    // FIM_Misc3, status and exporter values set further down accumulate on it.
                    Database_Transaction_Response file_monitor_res = oDBHelper.DB_File_Monitor(CONST_FILEGENERATED, ref file_monitor, oInterfaceParams.Product_Code, oInterfaceParams.App_UID);
                    if (file_monitor_res == Database_Transaction_Response.DB_SUCCESS)
                    {
                        #region Auto Export

                        oLogger.LogDebugMessage("Auto export flag  value  : " + oIntMap_Settings.Auto_Export_YN);
                        // Without auto export the file stays written and recorded as generated,
                        // but is not sent.
                        if (oIntMap_Settings.Auto_Export_YN == Core_Com.BOOLEAN_Y)
                        {
                            oLogger.LogDebugMessage("Auto export FXC_UseTriStateOptionExport value  : " + oConfig_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper());
                            if (oConfig_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper() == Core_Com.BOOLEAN_Y)
                            {
                                file_monitor.FIM_Misc3 = Core_Com.BOOLEAN_Y;
                                Database_Transaction_Response Tstate_res = oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref file_monitor, oInterfaceParams.Product_Code, oInterfaceParams.App_UID);
                                if (Tstate_res == Database_Transaction_Response.DB_FAIL)
                                {
                                    return;
                                }
                            }
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to " + oIntMap_Settings.Export_Channel_Id + " Start...");

                            if (Export_File())
                            {
                                file_monitor.FIM_Status = "I";
                                file_monitor.FIM_File_Exported_By = oInterfaceParams.App_UID;
                                //FXC_TELVODEX_Interface(Export Table)
                                oDBHelper.DB_File_Monitor(CONST_FILEEXPORT, ref file_monitor, oInterfaceParams.Product_Code, oInterfaceParams.App_UID);

                                if (oConfig_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper() == Core_Com.BOOLEAN_Y)
                                {
                                    file_monitor.FIM_Misc3 = "P";
                                    Database_Transaction_Response Tstate_res2 = oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref file_monitor, oInterfaceParams.Product_Code, oInterfaceParams.App_UID);
                                    if (Tstate_res2 == Database_Transaction_Response.DB_FAIL)
                                    {
                                        return;
                                    }
                                }
                            }
                            else // Avoids File Monitor Record Being Marked As Invalid
                            {
                                if (oConfig_Data.FXC_USETRISTATEOPTIONEXPORT.ToUpper() == Core_Com.BOOLEAN_Y)
                                {
                                    file_monitor.FIM_Misc3 = "N";
                                    Database_Transaction_Response Tstate_res2 = oDBHelper.DB_File_Monitor(CONST_TRI_STATE, ref file_monitor, oInterfaceParams.Product_Code, oInterfaceParams.App_UID);
                                    if (Tstate_res2 == Database_Transaction_Response.DB_FAIL)
                                    {
                                        return;
                                    }
                                }
                            }
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End...");

                        }
                        #endregion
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
                // Exceptions from Fill_FXC_File_Monitor or the monitor writes are logged with the
                // deal and channel, then rethrown to GenerateDocument's per-deal catch.
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End with error...");

                throw ex;
            }
            finally
            {
                Write_Log(oLogger, Core_Log.LogType.Debug_Log, "Outside ExportFile..", oIntMap_Settings.Debug_Flag_YN);
            }
        }
        /// <summary>
        /// Returns the named column as an int. Returns 0 when the row is null, has no items, or the
        /// text does not parse as a whole number: "12" gives 12, while "" and "1.5" give 0. A
        /// column name absent from the table still throws from the row indexer.
        /// </summary>
        public static int Get_Int_Record_Value(DataRow dr, string fieldname)
        {
            int ret_val = 0;

            if (dr != null)
            {
                if (dr.ItemArray.Length > 0)
                {
                    Int32.TryParse(dr[fieldname].ToString(), out ret_val);
                }
            }
            return ret_val;
        }
        /// <summary>
        /// Same as the overload above but by column position; an index past the last column throws
        /// from the row indexer.
        /// </summary>
        public static int Get_Int_Record_Value(DataRow dr, int index)
        {
            int ret_val = 0;

            if (dr != null)
            {
                if (dr.ItemArray.Length > 0)
                {
                    Int32.TryParse(dr[index].ToString(), out ret_val);
                }
            }
            return ret_val;
        }
        /// <summary>
        /// This function will format all string within dTTagsInfo datatables
        /// </summary>
        public void FormatTagInfoDatatable()
        {
            // Trims TAGS_DATATYPE and TAG_FORMATTING_VALUE on every row and turns null values into
            // empty strings, so later comparisons and the empty-datatype filter work on plain
            // text.
            try
            {
                foreach (DataRow tagInfoDr in dtTags_Info.Rows)
                {
                    tagInfoDr["TAGS_DATATYPE"] = GetFormattedString(tagInfoDr["TAGS_DATATYPE"], true);
                    tagInfoDr["TAG_FORMATTING_VALUE"] = GetFormattedString(tagInfoDr["Tag_formatting_value"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This will trim the spaces around the string value
        /// </summary>
        /// <param name="stringvalue">
        /// The value passed to the function which is to be trimmed.</param>
        /// <returns>
        /// The trimmed string</returns>
        public static string GetFormattedString(object stringvalue, bool upperFlag = false)
        {
            // Convert.ToString maps null and DBNull to an empty string before trimming, so "
            // NUMERIC " gives "NUMERIC" and a missing value gives "".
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
        /// This will format the numeric value of tags
        /// </summary>
        /// <param name="numericTagRow">DataRow containing DataRow of Tag and its datarow value</param>
        /// <remarks></remarks>
        public void FormatNumericTag(ref DataRow numericTagRow)
        {
            // Groups the integer part and cuts or pads the fraction to the number of places in
            // TAG_FORMATTING_VALUE. This happens only when the value is not DBNull, the formatting
            // value is numeric and the value contains a decimal point. "1234567.891" with "2"
            // becomes "1,234,567.89" under a comma-grouping culture, and "1234.5" with "3" becomes
            // "1,234.500". Values without a point are left as they are, and, unlike the string
            // overload, grouping commas are kept.
            try
            {
                if ((numericTagRow["Tag_Value"] != Convert.DBNull) && (Information.IsNumeric(numericTagRow["Tag_FORMATTING_Value"])))
                {
                    if (numericTagRow["Tag_Value"].ToString().Contains("."))
                    {
                        numericTagRow["Tag_Value"] = Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericTagRow["Tag_Value"]))) + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericTagRow["Tag_Value"]), Convert.ToInt32(numericTagRow["Tag_FORMATTING_Value"])));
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
        /// checks the string if the file has only currency formatting then format based on currency
        /// and roundings
        /// </summary>
        /// <param name="tagRow"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CheckIfFormattingOnCurrency(ref DataRow tagRow)
        {
            // Handles rows whose formatting value is RATE, ALT or DEP in any case. The number of
            // decimals comes from GetCurrencyRounding for that upper-cased code, and the value
            // goes through the string overload of FormatNumericTag, which removes grouping commas.
            // With no matching rounding row, "RATE" gives 0 decimals, so "1234.567" becomes
            // "1234". Returns true when it formatted the row, so FormatDbTagValues skips the
            // datatype-based formatting.
            try
            {
                string formatType = Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]).ToUpper();
                if ((formatType == "RATE") || (formatType == "ALT") || (formatType == "DEP"))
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
        /// Formats the integer part of the tag
        /// </summary>
        /// <param name="tagToFormat"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object GetFormattedIntegerPart(string tagToFormat)
        {
            object formattedIntegerPart = null;
            try
            {
                if (tagToFormat.Contains("."))
                {
                    tagToFormat = Strings.Mid(tagToFormat, 1, Strings.InStr(tagToFormat, ".", CompareMethod.Binary) - 1);
                }
                tagToFormat = Strings.Replace(tagToFormat, ",", "", 1, -1, CompareMethod.Binary);
                if ((string.IsNullOrEmpty(tagToFormat) == false) && (tagToFormat != "0"))
                {
                    return Strings.Format(Convert.ToDouble(tagToFormat), FileGenNumberFormat);
                }
                return tagToFormat;
            }
            catch (Exception ex)
            {
                formattedIntegerPart = "";
            }
            return formattedIntegerPart;
        }
        /// <summary>
        /// Formats the fractional part of the tag based on the roundings
        /// </summary>
        /// <param name="tagToFormat"></param>
        /// <param name="roundingValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public object GetFormattedFractionalPart(string tagToFormat, int roundingValue)
        {
            // Returns the decimal point followed by exactly roundingValue digits, cutting extra
            // digits instead of rounding and padding with zeros. "3.14159" with 2 gives ".14",
            // "3.1" with 3 gives ".100", and "3" with 2 gives ".00". A rounding of 0, or any
            // exception, gives an empty string.
            try
            {
                if (Convert.ToString(tagToFormat).Contains(".") && (roundingValue != 0))
                {
                    return Strings.Mid(Strings.Trim(tagToFormat), Strings.InStr(Strings.Trim(tagToFormat), ".", CompareMethod.Binary), roundingValue + 1).PadRight(roundingValue + 1, '0');
                }
                else if (roundingValue != 0)
                {
                    return "." + Strings.StrDup(roundingValue, "0");
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Formats the tag value based on the rounding value supplied
        /// </summary>
        /// <param name="numericValue">tag value to be formatted</param>
        /// <param name="roundingValue">number of digits to be displayed after fractional part</param>
        /// <returns>formatted tag value</returns>
        /// <remarks></remarks>
        public string FormatNumericTag(string numericValue, string roundingValue)
        {
            // Combines the grouped integer part with the fixed-length fraction, then strips every
            // comma. "1234567.891" with "2" gives "1234567.89", and "5" with "2" gives "5.00". An
            // empty value stays empty, and a non-numeric rounding text makes Convert.ToInt32 throw
            // to the caller.
            string formattedNumericValue = string.Empty;
            try
            {
                if (numericValue != string.Empty)
                {
                    formattedNumericValue = Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericValue)));
                    formattedNumericValue += Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericValue), Convert.ToInt32(roundingValue)));
                    formattedNumericValue = formattedNumericValue.Replace(",", "");
                }
                return formattedNumericValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Gets ccy rounding from the currency rounding datatable
        /// </summary>
        /// <param name="ccy"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetCurrencyRounding(string ccy)
        {
            // Returns the ROUNDING text of the first row whose CURRENCY equals ccy.
            // CheckIfFormattingOnCurrency passes the upper-cased formatting code, such as "RATE",
            // and converts the result with Convert.ToInt32.
            DataRow[] ccyRows = null;
            try
            {
                ccyRows = CcyRoundingValues.Select("CURRENCY='" + ccy + "'");
                if (ccyRows.Length > 0)
                {
                    return ccyRows[0]["ROUNDING"].ToString();
                }
                else if ((Information.IsNumeric(ccy) == false))
                {
                    // When there is no table row and no numeric code, the rounding is 0. A
                    // numeric code, such as "2", is returned unchanged and used directly as the
                    // number of decimals.
                    return "0";
                }
                return ccy;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This will format date tags accoring to the provided formattings
        /// </summary>
        /// <param name="tagRow">DataRow containing DataRow of Tag and its datarow value</param>
        /// <remarks></remarks>
        public void FormatDateTag(ref DataRow tagRow)
        {
            // Parses the value with Convert.ToDateTime in the current culture and formats it with
            // TAG_FORMATTING_VALUE, or with the master date format when that value is empty.
            // FormatDbTagValues calls this only for non-empty values. Text that does not parse as
            // a date throws to the caller, which ends the deal.
            try
            {
                if ((tagRow["Tag_Value"] != Convert.DBNull) && (string.IsNullOrEmpty(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]))))
                {
                    // When no format is given, the master date format is applied as configured,
                    // such as the default "dd-MMM-yyyy".
                    tagRow["Tag_Value"] = Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), oConfig_Data.FXC_MASTER_DATE_FORMAT);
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
        ///  Formats the Database fetched tag values
        /// </summary>
        /// <remarks></remarks>
        public void FormatDbTagValues()
        {
            // Formats the values filled from the deal query, in place. After datatypes and formats
            // are trimmed, each row with a non-empty value is first tried as a currency-rounded
            // number. Otherwise text types stay as they are, date types go to FormatDateTag,
            // FLOAT, NUMERIC and DECIMAL go to FormatNumericTag, and any other type with a
            // formatting value other than empty or "0" goes to FormattagAsperUserChoice. Evaluated
            // tags have no value yet, so the empty-value check skips them.
            int i = 0;
            try
            {
                FormatTagInfoDatatable();
                // The copy only drives the loop count; the live rows are updated by position i, so
                // the live table must keep its row order during the loop.
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    DataRow dr1 = dtTags_Info.Rows[i];
                    if ((string.IsNullOrEmpty(GetFormattedString(dr1["TAG_VALUE"]))) == false)
                    {
                        dr1["TAGS_DATATYPE"] = GetFormattedString(dr1["Tags_Datatype"]);
                        if (CheckIfFormattingOnCurrency(ref dr1) == true)
                        {
                            //do nothing but continue to read next row
                        }
                        else
                        {
                            switch (dr1["TAGS_DATATYPE"].ToString())
                            {
                                case "VARCHAR":
                                case "NVARCHAR":
                                case "TEXT":
                                    //nothing  to format leave as it is
                                    break;
                                case "DATE":
                                case "SMALLDATETIME":
                                case "DATETIME":
                                    FormatDateTag(ref dr1);
                                    break;
                                case "FLOAT":
                                case "NUMERIC":
                                case "DECIMAL":
                                    FormatNumericTag(ref dr1);
                                    break;
                                default:
                                    if ((string.IsNullOrEmpty(GetFormattedString(dr1["Tag_formatting_value"]))) == false)
                                    {
                                        if (GetFormattedString(dr1["Tag_formatting_value"]) != "0")
                                        {
                                            FormattagAsperUserChoice(ref dr1);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Format tag as per the user choice
        /// </summary>
        /// <remarks></remarks>
        public void FormattagAsperUserChoice(ref DataRow tagrow)
        {
            // Decides by the formatting value. Non-numeric text is taken as a date format, so the
            // value must parse as a date. A number is taken as decimal places and goes to
            // FormatNumericTag, so "1234.5" with "2" becomes "1,234.50". A DBNull value is left
            // unchanged.
            try
            {
                if (tagrow["TAG_VALUE"] != Convert.DBNull)
                {
                    if (Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]) == false)
                    {
                        tagrow["TAG_VALUE"] = Strings.Format(Convert.ToDateTime(tagrow["TAG_VALUE"]), Convert.ToString(tagrow["TAG_FORMATTING_VALUE"]));
                        tagrow.AcceptChanges();
                    }
                    else if (Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]) == true)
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
        /// <summary>
        /// Works in two phases. FormatDbTagValues formats the database values first, then every row
        /// whose datatype is in LstUdfTypes gets its value from GetTagvalue. Evaluated tags
        /// therefore read the already formatted values of the database tags they reference.
        /// </summary>
        public void EvaluateUdfTags()
        {
            string Fg_Tag = null;
            string TagFmtvalue = null;
            string TagDatatype = null;
            try
            {
                FormatDbTagValues();
                foreach (DataRow tagInfoRow in dtTags_Info.Rows)
                {
                    if (tagInfoRow != null)
                    {
                        Fg_Tag = GetFormattedString(tagInfoRow["Tags_Without_Brackets"]);
                        TagFmtvalue = GetFormattedString(tagInfoRow["TAG_FORMATTING_VALUE"]);
                        TagDatatype = GetFormattedString(tagInfoRow["TAGS_DATATYPE"]);
                        if (LstUdfTypes.Contains(TagDatatype) == true)
                        {
                            tagInfoRow["Tag_Value"] = GetTagvalue(Fg_Tag, TagDatatype, TagFmtvalue);
                            tagInfoRow.AcceptChanges();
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
        /// Splits the tag value for udfs
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetsplitTagValue(string tag)
        {
            // Resolves one operand of an IF tag. A nested IF must be written with # separators so
            // it survives the outer split on colons; its hashes are turned back into colons before
            // EvaluateIfCondition runs. Any other operand goes to GetConditionTagValue.
            try
            {
                if (tag.Trim().StartsWith("IF"))
                {
                    string tagvalue = EvaluateIfCondition(Strings.Replace(tag.Trim(), "#", ":", 1, -1, CompareMethod.Binary));
                    return tagvalue;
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
        /// Method to replace # with : in udfs
        /// </summary>
        /// <param name="functionTag"></param>
        /// <remarks></remarks>
        public void ReplaceHashSymbolWithColonSymbol(ref string functionTag)
        {
            // Evaluated tags used inside IF operands are written with # instead of :. This turns
            // them back, so FUNCTION#NAME#COL becomes FUNCTION:NAME:COL before splitting. Every #
            // is replaced, including any inside a name or argument.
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
        /// Gets and replace the tagValues in the formula ,udfs and conditional statements
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ReplaceTagsWithValues(string FilegenTag)
        {
            // Replaces each database-style name, meaning any word with an underscore found by
            // GetDbTagsFromUdfTag, with that tag's current value. For "NET_AMT*FX_RATE" with
            // values 1000 and 1.25 the result is "1000*1.25". Names with no matching row stay as
            // written.
            DataRow[] dr = null;
            try
            {
                foreach (string dbTag in GetDbTagsFromUdfTag(FilegenTag))
                {
                    dr = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS='" + dbTag + "'");
                    if (dr.Length > 0)
                    {
                        FilegenTag = FilegenTag.Replace(dbTag.ToString(), Convert.ToString(dr[0]["TAG_VALUE"].ToString()));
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
        /// evaluateFormula method is for formula tags which contains 
        /// name of the formula already atored in tables in the database and parameterised formulas
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateFormula(string FilegenTag, string tagFormattingValue = "")
        {
            // Accepts FORMULA:expression or FORMULA:expression:parameter, with # allowed in place
            // of :. The expression's database names are replaced by values, and the database
            // helper evaluates it, passing the parameter when there is a third part. Fewer than
            // two parts give an empty string. Any exception is logged and also gives an empty
            // string, so a failing formula blanks its tag rather than stopping the deal.
            string[] formattedFormulaDetails = null;
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref FilegenTag);
                formattedFormulaDetails = FilegenTag.Split(':');
                //get the formattedformuladetails 
                if (formattedFormulaDetails.Length >= 2)
                {
                    formattedFormulaDetails[1] = ReplaceTagsWithValues(formattedFormulaDetails[1]);
                    // Only the third part is passed as the parameter; any text after a fourth
                    // separator is not used.
                    if ((formattedFormulaDetails.Length > 2))
                    {
                        //parametrised formula
                        return oDBHelper.DB_GetFormulaValueFromDb(formattedFormulaDetails[1], formattedFormulaDetails[2]);
                    }
                    return oDBHelper.DB_GetFormulaValueFromDb(formattedFormulaDetails[1]);
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating formula tag - " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }
        }
        /// <summary>
        /// checks the existence of function in dataset if it already has been read
        /// from the database or not.
        /// </summary>
        /// <param name="functionName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CheckIfFunctionExists(string functionName)
        {
            // Reports whether a result table named after the function is already cached for this
            // deal, creating the data set on first use; empty names return false.
            try
            {
                if (FunctionDtSet == null)
                {
                    FunctionDtSet = new DataSet("FunctionDtSet");
                }
                if (string.IsNullOrEmpty(functionName) == false)
                {
                    if (FunctionDtSet.Tables.Contains(functionName) == true)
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
        ///     This function is used for function manipulation
        /// </summary>
        /// <param name="functionTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateFunction(ref string functionTag)
        {
            string result = null;
            //The tag value to be returned for the tag name the tags should only contain arguemnts <FUNCTION#FUNCTIONNAME#ARGUMENT> means
            //suppose <FUNCTION#TEST#RESULT> so here the function has been called with the name test which should return a single column
            //"RESULT"
            //so the tag value returned for this case would be <TEST.RESULT >
            //So before resolving closing angular bracket should be placed
            string[] args = null;
            string functionName = string.Empty;
            string column = null;
            result = "";
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref functionTag);
                // Exactly three parts are required: FUNCTION:GET_RATE:RATE yields function
                // GET_RATE and column RATE. Two or four parts are logged as a format error and
                // return an empty string.
                args = functionTag.Split(':');
                //Indices:<FUNCTION#FUNCTIONNAME#FUNCTIONCOLUMN>
                if (args.Length == 3)
                {
                    //1
                    functionName = args[1].Trim();
                    //2
                    column = args[2].Trim();
                    // The first tag naming a function runs it once for the deal and caches its
                    // result table by name. Later tags naming the same function read the cached
                    // first row, so different columns of one function cost one database call. A
                    // database failure returns the empty result.
                    if ((CheckIfFunctionExists(functionName) == false))
                    {
                        switch (oDBHelper.DB_GetFunctionDataFromDb(ref FunctionDtSet, functionName, STP_Deal_No))
                        {
                            case Database_Transaction_Response.DB_FAIL:
                                //there is a error while reading from the database
                                break;
                            case Database_Transaction_Response.DB_SUCCESS:
                                //resolved Tags with data as read from db
                                return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][column]);
                            case Database_Transaction_Response.Db_No_Data:
                                //if there are nO tags read from the database
                                return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][column]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Function Format :" + functionTag + " Function Tag Format Should Be <FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown. From a FUNCTION tag evaluated directly this ends the
                // deal, while inside an IF operand the IF's own catch turns it into an empty
                // value.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating function  " + functionName);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// gets the conditional Tag value if the tag is TAG or the UDf function or the 
        /// formula tag or any other tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetConditionTagValue(string tagName)
        {
            // Resolves one IF operand. Numeric text is used as is, and FORMULA, VIEW and FUNCTION
            // prefixes are evaluated. Anything else is looked up, upper-cased, as a tag name and
            // replaced by that tag's value. Unknown names are returned unchanged, so literals
            // work: in IF:DEAL_TYPE:E:SPOT:1:0, SPOT is no tag and compares as the text SPOT.
            DataRow[] dr = null;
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
                dr = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS LIKE '" + tagName.ToUpper() + "'");

                if (dr.Length > 0)
                {
                    return dr[0]["TAG_VALUE"].ToString();
                }
                return tagName;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #region "Udf function related methods VIEW"
        /// <summary>
        /// checks the existence of view in dataset if it already has been read
        /// from the database or not.
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CheckIfViewExists(string viewName)
        {
            // Reports whether the view's result is cached in ViewDtSet for this deal. The set is
            // created by InitializeDealsVariable, so this must run after that call.
            try
            {
                if (string.IsNullOrEmpty(Strings.Trim(viewName)) == false)
                {
                    if (ViewDtSet.Tables.Contains(viewName) == true)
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
        ///     this method returns the column value of the view.
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="viewColumnName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetViewColumnValue(string viewName, string viewColumnName)
        {
            // Loads the view for the current deal number on first use, caches it by name and
            // returns column viewColumnName of its first row. Any response other than success
            // gives an empty string, and an unknown column name throws to the caller.
            try
            {
                if (CheckIfViewExists(viewName) == false)
                {
                    switch (oDBHelper.DB_GetViewDataFromDb(ref ViewDtSet, viewName, STP_Deal_No))
                    {
                        case Database_Transaction_Response.DB_SUCCESS:
                            return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                    }
                }
                else
                {
                    return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is used to check the sanity of the View Format
        /// </summary>
        /// <param name="viewTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CheckViewFormat(string viewTag)
        {
            // Accepts VIEW:NAME:COLUMN, with # allowed; exactly three parts are required and other
            // shapes return empty. Errors are logged with the view name and rethrown to
            // EvaluateView.
            string[] args = null;
            string viewName = string.Empty;
            string column = string.Empty;
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref viewTag);
                args = viewTag.Split(':');
                //Indices <VIEW#VIEWNAME#viewcolumn>
                if (args.Length == 3)
                {
                    //1
                    viewName = args[1].Trim();
                    //2
                    column = args[2].Trim();
                    return GetViewColumnValue(viewName, column);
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
        /// This method is to evaluate the view
        /// </summary>
        /// <param name="viewTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateView(string viewTag)
        {
            // Any failure gives an empty value, so a failing view tag blanks its output instead of
            // stopping the deal.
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
        /// <summary>
        /// Gets the formatted value of the tags 
        /// </summary>
        /// <param name="leftcondition">leftcondition tag value</param>
        /// <param name="rightCondition">right condition tag value</param>
        /// <remarks></remarks>
        public void GetformattedConditonValues(ref string leftcondition, ref string rightCondition)
        {
            // When both sides are numeric, each is converted to double and back, so "1.50" and
            // "1.5", or "007" and "7", compare equal under E. Otherwise both sides stay as text.
            try
            {
                if (Information.IsNumeric(leftcondition) == true && Information.IsNumeric(rightCondition) == true)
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
        /// compairs the values for if condition as provided
        /// </summary>
        /// <param name="comparisionOperator">the operator used for comparision</param>
        /// <param name="leftCondition">tagvalue foe left condition</param>
        /// <param name="rightCondition">tagvalue for right condition</param>
        /// <param name="conditionTrueValue">true return value</param>
        /// <param name="conditionFalseValue">false return value</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetCompareValue(string comparisionOperator, string leftCondition, string rightCondition, string conditionTrueValue, string conditionFalseValue)
        {
            // Compares after upper-casing both sides. E tests equality of the normalised text. G,
            // GE, L and LE compare as decimals, so both sides must parse as numbers; otherwise
            // Convert.ToDecimal throws to EvaluateIfCondition, which returns an empty value. For G
            // with 5 and 3 the true value is returned, and an unknown operator returns an empty
            // string.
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
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Evaluates and if condition tag passed
        /// </summary>
        /// <param name="FilegenTag">if condition tag</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateIfCondition(string FilegenTag)
        {
            string[] args = null;
            string leftCondition = null;
            string rightCondition = null;
            string comparisionOperator = null;
            string conditionTrueValue = null;
            string conditionFalseValue = null;
            try
            {
                // Expects exactly six colon-separated parts: IF, left operand, operator, right
                // operand, value when true, value when false. For IF:DEAL_TYPE:E:SPOT:Y:N with
                // DEAL_TYPE valued "spot", both sides upper-case to SPOT and the result is Y.
                // Operands and both result values go through GetsplitTagValue, so each may be a
                // tag, a literal or a nested evaluated tag written with #.
                args = FilegenTag.Split(':');
                //indices<IF:VALUE1:OPERATOR:VALUE2:RETURNVALUE1:RETURNVALUE2>
                if (args.Length == 6)
                {
                    //1
                    leftCondition = GetsplitTagValue(args[1].Trim()).ToUpper();

                    //2
                    comparisionOperator = Strings.UCase(args[2].Trim());

                    //3
                    rightCondition = GetsplitTagValue(args[3].Trim()).ToUpper();

                    //4
                    conditionTrueValue = GetsplitTagValue(args[4].Trim());

                    //5
                    conditionFalseValue = GetsplitTagValue(args[5].Trim());
                    return GetCompareValue(comparisionOperator, leftCondition, rightCondition, conditionTrueValue, conditionFalseValue);

                }
                // Any other number of parts is logged and gives an empty value, so a colon inside
                // a literal breaks the tag.
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Invalid condition Tag - " + FilegenTag);
                return "";
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating condition tag :- " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }
        }
        /// <summary>
        /// Evaluates the tag value of Udf of datatype System Dates
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <param name="tagFormattingValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateSystemDates(string FilegenTag, string tagFormattingValue)
        {
            // SERVERDATE and CLIENTDATE prefixes are matched in any case. CLIENTDATE formats the
            // local machine time with the formatting value that GetUdfDateTag took from the text
            // after the first colon, or that UpdateUdfFormattingValues later replaced. Other
            // names, and any exception, give an empty string.
            try
            {
                if (FilegenTag.ToUpper().StartsWith("SERVERDATE"))
                {
                    string ServerDate = "";
                    // The server date comes from the entity's business date in the form returned
                    // by PelroRioBusinessDate. Any ":format" on the tag is not applied to it.
                    PelroRioBusinessDate.GetBusinessDate(oInterfaceParams.Home_Entity_ID, ref ServerDate);

                    return ServerDate;
                }
                else if (FilegenTag.ToUpper().ToString().StartsWith("CLIENTDATE"))
                {
                    //cleintdate:dd/mm/yyyy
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

        /// <summary>
        /// checks the existence of Sp in dataset if it already has been read
        /// from the database or not.
        /// </summary>
        /// <param name="SpName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CheckIfSpExists(string SpName)
        {
            // Same per-deal cache check as for functions, keyed by procedure name in SpDataSet.
            try
            {
                if (SpDataSet == null)
                {
                    SpDataSet = new DataSet("SPDataSet");
                }
                if ((string.IsNullOrEmpty(SpName) == false))
                {
                    if (SpDataSet.Tables.Contains(SpName) == true)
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
        /// evaluates the Stored procedure and gets the result to be returner 
        /// to the calling function
        /// </summary>
        /// <param name="spTag"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EvaluateStoredProcedure(string spTag)
        {
            string result = null;
            //The tag should contain <SP#SP_NAME#SP_Output_Column>, the procedure is called with the name SP_NAME
            //and the value of the column SP_Output_Column of its first row is returned
            string[] args = null;
            string spName = string.Empty;
            string column = null;
            result = "";
            try
            {
                ReplaceHashSymbolWithColonSymbol(ref spTag);
                // GetUdfTagDataType types a tag as STOREDPROC only when its first part is
                // STOREDPROC, so the tag reaching here reads STOREDPROC:NAME:COLUMN. Exactly three
                // parts are required.
                args = spTag.Split(':');
                //Indices:<SP#SP_NAME:SP_Output_Column>
                if (args.Length == 3)
                {
                    //1
                    spName = args[1].Trim();
                    //2
                    column = args[2].Trim();
                    // Runs the procedure once per deal with the deal number and caches its result.
                    // Unlike functions, every failure here, including an unknown column, is logged
                    // and gives an empty value instead of ending the deal.
                    if ((CheckIfSpExists(spName) == false))
                    {
                        switch (oDBHelper.DB_GetSpDataFromDb(ref SpDataSet, spName, STP_Deal_No))
                        {
                            case Database_Transaction_Response.DB_FAIL:
                                //there is a error while reading from the database
                                break;
                            case Database_Transaction_Response.DB_SUCCESS:
                                //resolved SP with data as read from db
                                return Convert.ToString(SpDataSet.Tables[spName].Rows[0][column]);
                            case Database_Transaction_Response.Db_No_Data:
                                //if there are no Sp read from the database
                                return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(SpDataSet.Tables[spName].Rows[0][column]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Stored procedure format :" + spTag + " Procedure tag format should Be <SP:SP_NAME:SP_Output_Column> ");
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating Stored procedure   " + spName + " \\n" + ex.ToString());
                return "";
            }
            return result;
        }
        /// <summary>
        /// Gets the specific udf tag value
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <param name="FilegenTagDataType"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetTagvalue(string FilegenTag, string FilegenTagDataType, string FileGenTagFormattingValue)
        {
            // Dispatches on the datatype assigned by GetUdfTagDataType or GetUdfDateTag. The
            // formatting value is passed only to the SYSTEM_DATE, FORMULA and FORMATDATE
            // evaluators, and a type without a branch here gets an empty value.
            try
            {
                switch (FilegenTagDataType)
                {
                    case "IF":
                        return this.EvaluateIfCondition(FilegenTag);
                    case "VIEW":
                        return this.EvaluateView(FilegenTag);
                    case "FUNCTION":
                        return this.EvaluateFunction(ref FilegenTag);
                    case "SYSTEM_DATE":
                        return this.EvaluateSystemDates(FilegenTag, FileGenTagFormattingValue);
                    case "FORMULA":
                        return this.EvaluateFormula(FilegenTag, FileGenTagFormattingValue);
                    case "FORMATDATE":
                        return this.EvaluateUdfDate(FilegenTag, FileGenTagFormattingValue);
                    case "STOREDPROC":
                        return this.EvaluateStoredProcedure(FilegenTag);
                    case "UNIQUEID":
                        return this.EvaluateUniqueId();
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
        /// Returns the deal's GUID; it is empty until GenerateDocument sets it after
        /// InitializeDealsVariable has cleared it.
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
        /// Evaluates and UDF tag raeprsenting date
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <param name="tagFormattingValue"></param>
        /// <returns></returns>
        public string EvaluateUdfDate(string FilegenTag, string tagFormattingValue)
        {
            // Expects FORMATDATE:value:format. Output is produced only when some row's Tag_Value
            // equals the middle part exactly; the result is Strings.Format applied to that text
            // with the format. Otherwise, and on any error, it logs at debug level and returns an
            // empty string.
            string[] args = null;
            try
            {
                args = FilegenTag.Split(':');
                if (args.Length == 3)
                {
                    //{!FORMATDATE:<Dateargument>:<dateformat>}
                    if (dtTags_Info.Select("Tag_Value='" + args[1] + "'").Length > 0)
                    {
                        return Strings.Format(args[1], args[2]);
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Database Tag " + args[1] + " not found.");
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
        /// <summary>
        /// to clear values in tags tagInfotable before filling in of values from the current message
        /// </summary>
        /// <remarks></remarks>
        public void clearValuesRows()
        {
            // Blanks TAG_VALUE on every row so that tags missing from the deal query start empty.
            // Errors are ignored.
            try
            {
                foreach (DataRow tagInfoDr in dtTags_Info.Rows)
                {
                    tagInfoDr["TAG_VALUE"] = "";
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// inserts and formats the tags values in tagsInfoDataTable
        /// </summary>
        /// <param name="ioRecData"></param>
        /// <remarks></remarks>
        public void InsertTagValuesinTagsDt(DataTable ioRecData)
        {
            // Copies each tag's value from the first row of the deal query result. Column lookup
            // by name falls back to a case-insensitive match, so the extra ColumnName comparison
            // keeps only exact-case matches. IFMEMBER tags without a column get their own name as
            // value, and all other rows keep the empty value set by clearValuesRows.
            try
            {
                clearValuesRows();
                foreach (DataRow tagInfoDr in dtTags_Info.Rows)
                {
                    if (ioRecData.Columns[tagInfoDr["TAGS_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        if (ioRecData.Columns[tagInfoDr["TAGS_WITHOUT_BRACKETS"].ToString()].ColumnName == tagInfoDr["TAGS_WITHOUT_BRACKETS"].ToString())
                        {
                            // tagInfoDr[1] reads the column at position 1, which in the table
                            // built by Init_CommonVariable is TAGS_WITHOUT_BRACKETS. Only row 0 of
                            // the result is read.
                            tagInfoDr["Tag_Value"] = ioRecData.Rows[0][tagInfoDr[1].ToString()];
                        }
                    }
                    else if ((tagInfoDr["Tags_DataType"]??"").ToString() == "IFMEMBER")
                    {
                        tagInfoDr["Tag_Value"] = tagInfoDr["TAGS_WITHOUT_BRACKETS"].ToString();
                    }                
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This gets the tag values for the tags of the current deal from the database
        /// and stores them in the tags info datatable
        /// </summary>
        /// <remarks></remarks>
        public void GetTagValues()
        {
            // Builds the select list from the tags and runs it for the current deal and product.
            // Success fills the tag table, while a failed or empty result throws and ends the
            // deal. When no tag needs a database value the select list is empty and nothing is
            // queried.
            string Sql_Query = string.Empty;
            DataTable dtDealInfo = null;
            Database_Transaction_Response res = default(Database_Transaction_Response);
            try
            {
                Sql_Query = GetTagsSql();
                if (Sql_Query.Length > 0)
                {
                    Write_Log(oLogger, Core_Log.LogType.Debug_Log, "SQL : " + Sql_Query, oIntMap_Settings.Debug_Flag_YN);
                    res = oDBHelper.DB_GetDealInfoFilGen(ref dtDealInfo, System.Convert.ToInt32(STP_Deal_No), oInterfaceParams.Product_Code, Sql_Query);
                    switch (res)
                    {
                        case Database_Transaction_Response.DB_SUCCESS:
                            InsertTagValuesinTagsDt(dtDealInfo);
                            break;
                        case Database_Transaction_Response.DB_FAIL:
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
        ///     This method is to form the sql for getting the tag values sql executed on the databases 
        /// while getting the tag values.
        /// </summary>
        /// <returns></returns>
        public string GetTagsSql()
        {
            // Turns each database tag into a select item by replacing its first underscore with a
            // dot: FXD_DEAL_NO becomes "FXD.DEAL_NO AS [FXD_DEAL_NO] ,". A tag is included only
            // when its datatype is non-empty, not an evaluated type and not IFMEMBER, and its name
            // contains an underscore. The last comma is removed, so two tags give "A.X AS [A_X]
            // ,B.Y AS [B_Y] ".
            string strGetTagsSql = string.Empty;
            string TagName = string.Empty;
            try
            {
                foreach (DataRow TagsInfodr in dtTags_Info.Rows)
                {
                    TagName = TagsInfodr["TAGS_WITHOUT_BRACKETS"].ToString();
                    if ((LstUdfTypes.Contains(Convert.ToString(TagsInfodr["TAGS_DATATYPE"])) == false) && string.IsNullOrEmpty(Convert.ToString(TagsInfodr["TAGS_DATATYPE"])) == false && Convert.ToString(TagsInfodr["TAGS_DATATYPE"]) != "IFMEMBER" && TagsInfodr["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_"))
                    {
                        TagName = TagsInfodr["TAGS_WITHOUT_BRACKETS"].ToString().Substring(0, TagsInfodr["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." + TagsInfodr["Tags_withOut_Brackets"].ToString().Substring(TagsInfodr["Tags_withOut_Brackets"].ToString().IndexOf("_") + 1, TagsInfodr["Tags_withOut_Brackets"].ToString().Length - TagsInfodr["Tags_withOut_Brackets"].ToString().IndexOf("_") - 1);
                        strGetTagsSql = strGetTagsSql + TagName.ToString() + " AS [" + TagsInfodr["TAGS_WITHOUT_BRACKETS"].ToString() + "] ,";
                    }
                }
                if (strGetTagsSql.Length > 0)
                {
                    strGetTagsSql = strGetTagsSql.Remove(strGetTagsSql.ToString().LastIndexOf(","), 1);
                }
                return strGetTagsSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Added dollar seperator to to allow use of same tags in parametrized configuration 
        /// for both different formatting and QualifierDates.
        /// For Ex. M_DATE$DD-MM-YYYY$,M_DATE$DD-MMM-YY$
        ///     SETTLEMENT_DT$Qualifier Date M$
        /// Returns the part of the tag before the first seperator.
        /// </summary>
        /// <param name="tagValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] sameTags = null;
            try
            {
                //tagvalue has format like M_DATE$DD-MM-YYYY$ or M_DATE$DD-MMM-YY$ or SETTLEMENT_DT$Qualifier Date M$
                sameTags = tagValue.Split('$');
                // Returns the text before the first $, or the whole text when it has none:
                // "M_DATE$DD-MM-YYYY$" gives "M_DATE", and "DEAL_NO" stays "DEAL_NO".
                if (sameTags.Length > 0)
                {
                    return sameTags[0];
                }
                return tagValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This Writes All The Tags To Log If The Config FXC_FILEGENDETAILSLOG 
        /// is Y
        /// </summary>
        /// <remarks></remarks>
        public void WriteAllTagsinLogFile(ref INTMAP_Settings I_Intmap_Settings)
        {
            //Show All Tags In Log
            try
            {
                // Logs every tag text read from the template at debug level, only when
                // FXC_FILEGENDETAILSLOG is the Y constant. It runs before datatype lookup and
                // duplicate removal, so tags appear exactly as found.
                if (oConfig_Data.FXC_FILEGENDETAILSLOG.ToUpper() == Core_Com.BOOLEAN_Y)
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
        /// This Method reads All The Tags In Document And Stores In TagsInfoDt DataTable
        /// </summary>
        /// <param name="I_Intmap_Settings">INTMAP_Settings</param>
        /// <remarks></remarks>
        public void StartReadingTags(ref INTMAP_Settings I_Intmap_Settings)
        {
            // Reads the whole template and keeps its text on the settings for ReplaceTags. It adds
            // one row per bracketed tag occurrence, with TAGS holding the trimmed text and
            // TAGS_WITHOUT_BRACKETS the name before any $. GetTagsDataType then assigns datatypes.
            // A template with no tags throws, which stops the settings load.
            try
            {
                DataRow drNewTagsInfoRow ;
                string strFileContent = "";
                //Read the source file
                strFileContent = File.ReadAllText(I_Intmap_Settings.Source_File_Path);
                I_Intmap_Settings.sourceFileContent = strFileContent;

                var strResult = Regex.Matches(strFileContent ,RegularExpressionPattern, RegexOptions.Multiline);

                foreach (var match in strResult)

                {
                    // Each match has a single capture, the matched text, so a tag used twice is
                    // added twice here; RemoveDuplicateTags merges the copies later.
                    foreach (Capture capture in ((Match)match).Captures)
                    {
                        drNewTagsInfoRow = dtTags_Info.NewRow();
                        drNewTagsInfoRow["TAGS"] = capture.Value.Trim();
                        // Brackets are removed before the $ split and the trim, so "[
                        // M_DATE$DD-MM-YYYY$ ]" gives "M_DATE".
                        drNewTagsInfoRow["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(capture.Value.Replace("[", "").Replace("]", "").Trim());
                        dtTags_Info.Rows.Add(drNewTagsInfoRow);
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
                    // The exception carries an empty message; the error logged just before it
                    // names the template file.
                    throw new Exception("");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method evaluates the datatype of the tags for all the tag that is formed
        /// instead of the udf methods
        /// </summary>
        /// <remarks></remarks>
        public void GetTagsDataType()
        {
            try
            {
                // The order is required. GetUdfTagDataType types evaluated tags and adds member
                // rows for names used inside IF and FORMULA tags. RemoveDuplicateTags then
                // collapses identical rows. Only after that does GetTagDatatypeFromDb look up
                // column metadata for the remaining untyped and member rows.
                GetUdfTagDataType();
                //Remove Duplicate Rows From Tag Info
                RemoveDuplicateTags();
                //Get Tag Data Type
                GetTagDatatypeFromDb();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method evaluates the comma seperated tags for reading tags in tags info
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetCommaSeperatedTags()
        {
            // Joins the trimmed names of all rows whose datatype is not an evaluated type, such as
            // "DEAL_NO,DEAL_AMT". A name can repeat when two rows share it with different TAGS
            // text. Returns an empty string when every tag is evaluated.
            string Get_CommaSeperatedTags = null;
            string commaSeparedtags = string.Empty;
            string tagName = string.Empty;
            try
            {
                foreach (DataRow tagInfoRow in dtTags_Info.Rows)
                {
                    if ((LstUdfTypes.Contains(System.Convert.ToString(tagInfoRow["TAGS_DATATYPE"])) == false))
                    {
                        tagName = Convert.ToString(tagInfoRow["TAGS_WITHOUT_BRACKETS"]);
                        commaSeparedtags = commaSeparedtags + tagName.Trim() + ",";
                    }
                }
                if (commaSeparedtags.Length > 0)
                {
                    commaSeparedtags = commaSeparedtags.TrimEnd(',');
                }

                Get_CommaSeperatedTags = commaSeparedtags.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Get_CommaSeperatedTags;
        }
        /// <summary>
        /// This method evaluates the datatype for all the udf method that are suppose to be filegen tags
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetUdfTagsSql()
        {
            // Quotes the names of all SYSTEM_DATE rows with Core_String.QuotedString and joins
            // them with commas for the UDF tag lookup; returns an empty string when there are
            // none.
            string strGetUdfTagsSql = string.Empty;
            DataRow[] SYS_drTags_info = null;
            try
            {
                SYS_drTags_info = dtTags_Info.Select("TAGS_DATATYPE='SYSTEM_DATE'");
                for (int i = 0; i <= SYS_drTags_info.Length - 1; i++)
                {
                    strGetUdfTagsSql = strGetUdfTagsSql + PelroRio.NDLib.Core.Com.Core_String.QuotedString(SYS_drTags_info[i]["Tags_without_Brackets"].ToString()) + ",";
                }
                if (strGetUdfTagsSql.Length > 0)
                {
                    strGetUdfTagsSql = strGetUdfTagsSql.Remove(strGetUdfTagsSql.ToString().LastIndexOf(","), 1);
                }
                return strGetUdfTagsSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method returns the datatype for the udf tags
        /// </summary>
        /// <remarks></remarks>
        public void GetUdfTagsDataType()
        {
            // Fetches stored formats for the SYSTEM_DATE tags and applies them; nothing is queried
            // when there are no such tags.
            DataTable dtTag_info = null;
            try
            {
                if (GetUdfTagsSql().Length > 0)
                {
                    dtTag_info = oDBHelper.DB_GetUDFTagsInfoFromDbQuery(GetUdfTagsSql());
                    if (dtTag_info.Rows.Count > 0)
                    {
                        UpdateUdfFormattingValues(ref dtTag_info);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method is to update the user specified formatting values for the tags
        /// </summary>
        /// <remarks></remarks>
        public void UpdateUdfFormattingValues(ref DataTable udfTagInfo)
        {
            // Matches each tag name, in any case, against DUT_TAG_VALUE and copies DUT_TAG_FORMAT
            // into TAG_FORMATTING_VALUE. When several rows match, the last one wins, and the
            // result replaces any format GetUdfDateTag took from the tag text.
            try
            {
                foreach (DataRow dt in dtTags_Info.Rows)
                {
                    foreach (DataRow dtrow in udfTagInfo.Rows)
                    {
                        if (Convert.ToString(dt["TAGS_WITHOUT_BRACKETS"]).ToString().ToUpper() == Convert.ToString(dtrow["DUT_TAG_VALUE"]).ToString().ToUpper())
                        {
                            dt["TAG_FORMATTING_VALUE"] = dtrow["DUT_TAG_FORMAT"];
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
        /// This method is to insert the datatype for the tags
        /// </summary>
        /// <remarks></remarks>
        public void InsertTagDataTypeInTagInfoDt(ref DataTable tagInfo)
        {
            // For each tag, the first metadata row whose COLUMN_NAME equals the name supplies
            // DTI_DATA_TYPE as the datatype and DTI_PRECISION as the formatting value. For numeric
            // types, FormatNumericTag later uses that value as the number of decimal places. Tags
            // with no metadata row keep their previous datatype; for plain tags that is none,
            // which later triggers InsertTagNotFoundMessageInTagsInfoDt.
            string strSql = string.Empty;
            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    DataRow[] drsResult = tagInfo.Select("COLUMN_NAME = '" + dr["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
                    if (drsResult != null && drsResult.Length > 0)
                    {
                        dr["TAGS_DATATYPE"] = drsResult[0]["DTI_DATA_TYPE"].ToString();
                        dr["TAG_FORMATTING_VALUE"] = drsResult[0]["DTI_PRECISION"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is to get tag datatype from the database This method returns 
        ///         dtTag_Info for the tags used in
        /// the particular template this method fetches info an adds new column to 
        /// tag_info encapslates GetTagsDataType and UpdateTagValue
        /// </summary>
        /// <remarks></remarks>
        public void GetTagDatatypeFromDb()
        {
            // Looks up metadata for all non-evaluated tag names in one query and copies the
            // datatypes in. If none of the names is found, the whole template is rejected with an
            // exception, which fails the settings load. The SYSTEM_DATE format lookup runs only on
            // this path, so a template made only of evaluated tags skips it.
            string str_commaSeperatedtags = string.Empty;
            DataTable dtTag_info = null;
            try
            {
                //Get Comma Seperated Tags
                str_commaSeperatedtags = GetCommaSeperatedTags();
                if (str_commaSeperatedtags.Length > 0)
                {
                    dtTag_info = oDBHelper.DB_GetTagInfoFromDbQuery(str_commaSeperatedtags);
                    //Check If Tags Found In Documents
                    if (dtTag_info.Rows.Count > 0)
                    {
                        InsertTagDataTypeInTagInfoDt(ref dtTag_info);
                    }
                    else
                    {
                        throw new Exception("Tags Not found in template document");
                    }
                    //Get Tags Data Type
                    GetUdfTagsDataType();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method removes  duplicate tags
        /// </summary>
        /// <remarks></remarks>
        public void RemoveDuplicateTags()
        {
            try
            {
                // ToTable(true) returns a new table keeping only rows distinct across all columns,
                // in the same column order. The same tag text found several times becomes one row,
                // while M_DATE$A$ and M_DATE$B$ stay separate because their TAGS text differs.
                // dtTags_Info then refers to that new table.
                dtTags_Info = dtTags_Info.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                throw new Exception("Error Removing Duplicate Tags " + ex.ToString());
            }
        }
        /// <summary>
        /// This Function Evaluates the datatype for the tags to udf tags and formatting on the udf tags given
        /// </summary>
        /// <remarks></remarks>
        public void GetUdfTagDataType()
        {
            // Types each row from the first colon-separated part of its name. IF, FORMULA, VIEW,
            // FUNCTION, FORMATDATE and STOREDPROC, in any case, set that type. Anything else goes
            // to GetUdfDateTag, which handles date and GUID names. Member rows for the database
            // names used in IF and FORMULA tags are added afterwards.
            string[] tagArr = null;
            int i = 0;
            try
            {
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    try
                    {
                        // The live row is edited by the running index; the copy only drives the
                        // loop count.
                        DataRow drTagsInfo = dtTags_Info.Rows[i];
                        tagArr = drTagsInfo["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                        switch (tagArr[0].ToUpper())
                        {
                            case "IF":
                                drTagsInfo["Tags_DataType"] = "IF";
                                drTagsInfo.AcceptChanges();
                                break;
                            case "FORMULA":
                                drTagsInfo["Tags_DataType"] = "FORMULA";
                                drTagsInfo.AcceptChanges();
                                break;
                            case "VIEW":
                                drTagsInfo["Tags_DataType"] = "VIEW";
                                drTagsInfo.AcceptChanges();
                                break;
                            case "FUNCTION":
                                drTagsInfo["Tags_DataType"] = "FUNCTION";
                                drTagsInfo.AcceptChanges();
                                break;
                            case "FORMATDATE":
                                drTagsInfo["Tags_DataType"] = "FORMATDATE";
                                drTagsInfo.AcceptChanges();
                                break;
                            case "STOREDPROC":
                                drTagsInfo["Tags_DataType"] = "STOREDPROC";
                                drTagsInfo.AcceptChanges();
                                break;
                            default:
                                GetUdfDateTag(ref drTagsInfo, tagArr);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        i++;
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
        /// This function seperates the db tag from the tags formed by the  udfs
        /// </summary>
        /// <remarks></remarks>
        public void GetDbTagsFromUdfTags()
        {
            // For every IF and FORMULA tag, adds member rows for the database names it uses, so
            // those names are looked up and queried like ordinary tags. Iterating a copy allows
            // rows to be added to the live table during the loop.
            string[] tagarr = null;
            try
            {
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    tagarr = dr["Tags_Without_Brackets"].ToString().Split(':');
                    if (tagarr.Length != 0)
                    {
                        switch (tagarr[0].ToString().ToUpper())
                        {
                            case "IF":
                            case "FORMULA":
                                SeperateDbTagsFromFormulaTags(dr["Tags_Without_Brackets"].ToString(), tagarr[0].ToString().ToUpper());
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
        /// This method gets the db tags from udf tag
        /// </summary>
        /// <param name="formulaTag"></param>
        /// <returns></returns>
        public List<string> GetDbTagsFromUdfTag(string formulaTag)
        {
            // Splits on : - ( ) * + / and keeps every run of letters, digits and underscores that
            // contains an underscore. IF:DEAL_TYPE:E:SPOT:1:0 yields DEAL_TYPE, and
            // FORMULA:NET_AMT+FEE_AMT yields NET_AMT and FEE_AMT. Names without an underscore,
            // such as SPOT, are never treated as database tags, and a name is returned once per
            // use.
            List<string> tags = new List<string>();
            string[] regSpl = { ":", "-", "(", ")", "*", "+", "-", "/" };
            try
            {
                //get a array of string formulaTag(after splitting with above delimiters)
                string[] strArrFormulaTag = formulaTag.Split(regSpl,StringSplitOptions.None);
                //iterate on the array of formula tag
                foreach (string strTag in strArrFormulaTag)
                {
                    //the array element which conitains '_' will be database column
                    //with the help of regex matches we get a collection of all words
                    //for each match we get text in the collection of type capture
                    //if the capture contains _ then it is added as database tag
                    var mathces = Regex.Matches(strTag, @"[A-Za-z_0-9]*");
                    // The pattern also matches empty strings between words, which the length check
                    // below drops.
                    foreach (var match in mathces)
                    {
                        //in mathes we have captures for each individual matches
                        foreach (Capture capture in ((Match)match).Captures)
                        {
                            if (capture.Value.Length > 0 && capture.Value.Contains("_"))
                            {
                                tags.Add(capture.Value);
                            }
                        }
                    }
                }
                return tags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This Method Separet the database tags from the Parametrized tag and 
        /// adds it as tag to the collection of tags to be searched for in the database
        /// </summary>
        /// <param name="formulaTag"></param>
        /// <param name="tagType"></param>
        /// <remarks></remarks>
        public void SeperateDbTagsFromFormulaTags(string formulaTag, string tagType)
        {
            // Adds one row per database name found in the tag, with TAGS written in angle
            // brackets, the name as lookup key, and datatype IFMEMBER or FORMULAMEMBER built from
            // tagType. These rows supply GetCommaSeperatedTags and GetTagsSql with the names the
            // IF or FORMULA needs. ReplaceTags replaces the angle-bracket text only where it
            // occurs in the template.
            DataRow dtRow = null;
            List<string> tags = new List<string>();
            try
            {
                tags = GetDbTagsFromUdfTag(formulaTag);
                //iterate on the collection of strings
                if (tags != null)
                {
                    foreach (string capture in tags)
                    {
                        //create a new datarow
                        dtRow = dtTags_Info.NewRow();
                        //add tags to the new datarow
                        dtRow["TAGS"] = "<" + capture + ">";
                        dtRow["TAGS_WITHOUT_BRACKETS"] = capture;
                        dtRow["Tags_DataType"] = tagType + "MEMBER";
                        dtTags_Info.Rows.Add(dtRow);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This Method gets DateTag With Format
        /// </summary>
        /// <remarks></remarks>
        public void GetUdfDateTag(ref DataRow dateTagRow, string[] tagArr)
        {
            // Names starting with SERVERDATE or CLIENTDATE, in any case, become SYSTEM_DATE, and
            // the part after the first colon becomes the formatting value, so
            // CLIENTDATE:dd-MMM-yyyy stores dd-MMM-yyyy. The name was split on every colon, so a
            // format containing colons keeps only its first piece: CLIENTDATE:HH:mm stores HH.
            // Names starting with GUID become UNIQUEID. Columns are addressed by positions 2 and
            // 4, matching the order set in Init_CommonVariable.
            try
            {
                if (dateTagRow != null)
                {
                    if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SERVERDATE") || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CLIENTDATE"))
                    {
                        //'ServerDate handled by the aplication
                        dateTagRow[2] = "SYSTEM_DATE";
                        if (tagArr.Length > 1)
                        {
                            //Storing client_Date:dd-MMM-yyyy in Tags_Formatting_Value
                            dateTagRow[4] = tagArr[1];
                        }
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("GUID"))
                    {
                        dateTagRow[2] = "UNIQUEID";
                        dateTagRow.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region "Added To Clear Deal Varibales"
        /// <summary>
        /// Clears every per-deal field before a deal: ids, file name and content. It also creates a
        /// new empty settings object and tag table, and fresh function, procedure and view caches,
        /// so cached results are never shared between deals. GenerateDocument replaces the settings
        /// and tag table right after this call.
        /// </summary>
        public void InitializeDealsVariable()
        {
            STP_Deal_No = "";
            Option_ID = "";
            Leg_Deal_No = "";
            TargetFileName = "";
            TargetFileContent = "";
            oIntMap_Settings = new INTMAP_Settings();
            dtTags_Info = new DataTable();
            FunctionDtSet = new DataSet("FunctionDtSet");
            SpDataSet = new DataSet("SpDataSet");
            ViewDtSet = new DataSet("ViewDtSet");
            UniqueMessageRef_ID = "";
        }
        #endregion
        #endregion
    }
}
