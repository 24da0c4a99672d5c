/*
 * Builds interface mapping settings for an entity, product, template and event. Each row from
 * DB_GetINTMAPSettings becomes an INTMAP_Settings: the shared columns are copied first, then one
 * channel settings object is attached, chosen by the upper-cased Export_Channel_Id. Each row is
 * then checked by Validate_INTMAP_Setting. Rows that fail are dropped, and rows that pass may have
 * their template tags read into the caller's tag table and into a Tags_Info list. The field
 * cfgFXD_OUD_ServiceUserPasswordSource is reloaded for each row before any channel builder runs,
 * and every builder reads it to choose between an external secret provider and the stored,
 * possibly decrypted, value.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.Services.Interface.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.SVCLib.Core.DB;
using System.IO;

#endregion NameSpaces
namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Use the three-argument constructor for loading. The loading, building and validating methods
    /// call oLogger directly, and the loader passes oRequestParm and oConfigData on to the tag
    /// reader and the notification mail.
    /// </summary>
    public class InterfaceTemplateEventMapping
    {
        #region Local Variables
        private Logger oLogger;
        private Config_Data oConfigData;
        /// <summary>
        /// Request parameters handed to TagLibrary. When the query returns no mapping rows, this
        /// also supplies the entity id for the notification mail, instead of the entity id passed
        /// to the loader.
        /// </summary>
        private InterfaceParams oRequestParm;
        /// <summary>
        /// Value given to MQCommunicationWay when a row's delivery mode is TWO WAY.
        /// </summary>
        private const string MQ_Communication_Way_REQUESTSYNC = "REQUEST_SYNC";
        /// <summary>
        /// Secret source name for the current row. Initialize_INTMAP_Settings clears it and reloads
        /// it from entity config before the channel builders run. A non-blank value makes them
        /// fetch passwords through GetServicePasswordFromVault; a blank value makes them use the
        /// row's own column, raw or decrypted. A builder called directly sees whatever value the
        /// last loaded row left.
        /// </summary>
        private string cfgFXD_OUD_ServiceUserPasswordSource = "";
        #endregion Local Variables

        #region Constructor

        /// <summary>
        /// Leaves the logger, config and request parameters null. Only GetIntmapSettings and
        /// GetDecryptedKeyValue read no instance field, so only they work on an instance built this
        /// way.
        /// </summary>
        public InterfaceTemplateEventMapping()
        {
        }
        /// <summary>
        /// Stores the given references as they are; no argument is checked for null.
        /// </summary>
        public InterfaceTemplateEventMapping(Logger logger, Config_Data configdata, InterfaceParams reqParm)
        {
            oLogger = logger;
            oConfigData = configdata;
            oRequestParm = reqParm;
        }
        #endregion

        #region Internal Method

        internal List<INTMAP_Settings> GetINTMAPSetupById()
        {
            List<INTMAP_Settings> lstSetupResult = new List<INTMAP_Settings>();
            return lstSetupResult;
        }

        internal List<INTMAP_Settings> GetINTMAPSetupByTemplate()
        {
            List<INTMAP_Settings> lstSetupResult = new List<INTMAP_Settings>();
            return lstSetupResult;
        }

        internal List<INTMAP_Settings> GetINTMAPSetupByEvent()
        {
            List<INTMAP_Settings> lstSetupResult = new List<INTMAP_Settings>();
            return lstSetupResult;
        }

        internal List<INTMAP_Settings> GetINTMAPSetupByEntityTemplate()
        {
            List<INTMAP_Settings> lstSetupResult = new List<INTMAP_Settings>();
            return lstSetupResult;
        }

        /// <summary>
        /// Runs Initialize_INTMAP_Settings into a fresh list and returns the first element, in the
        /// order the database returned the rows. With no valid row, or on any exception, it returns
        /// a new INTMAP_Settings rather than null. Example: two rows where the first fails
        /// validation yield the second row's settings. dtResult comes back holding the tag table as
        /// the loader left it after its last row.
        /// </summary>
        internal INTMAP_Settings SelectSingleINTMAPSetup(string Entity_ID, string Product_Code, string Template_Code, string EventCode, ref DataTable dtResult, string InterfaceType = "", string UCPTemplateRef = "")
        {
            List<INTMAP_Settings> lstSetupResult = new List<INTMAP_Settings>();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The loader wraps every failure in PelroRioServiceException, and the catch below
                // turns that into a default object. A caller therefore sees a load error only in
                // the error log, never in the return value.
                Initialize_INTMAP_Settings(Entity_ID.ToString(), Product_Code, Template_Code, EventCode, InterfaceType, UCPTemplateRef, ref lstSetupResult, ref dtResult);
                if (lstSetupResult.Count > 0)
                {
                    // Only the first valid row is returned; any later valid rows are built and
                    // then discarded.
                    return lstSetupResult[0];
                }
                else
                {
                    return new INTMAP_Settings();
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error While reading INTMAP setup (GetINTMAPSetup) : " + ex.ToString());
                return new INTMAP_Settings();
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Main loader. For each row it builds the settings, validates them against InterfaceType,
        /// reads template tags when needed and appends the result to oLstIntMap_Settings. When the
        /// query returns no rows it sends a notification mail and returns normally, leaving the
        /// list unchanged. dtTags_Info is shared across rows: it is created from the tag schema if
        /// null and cleared at the start of every row.
        /// </summary>
        internal void Initialize_INTMAP_Settings(
            string Home_Entity_ID,
            string Product_Code,
            string Template_Code,
            string EventCode,
            string InterfaceType,
            string UCPTemplateRef,
            ref List<INTMAP_Settings> oLstIntMap_Settings,
            ref DataTable dtTags_Info)
        {
            DataTable dtResult = null;
            INTMAP_Settings oIntmap_Settings;
            DB_Common_Function dbCom = null;
            CommonMethod cm = new CommonMethod();
            TagLibrary TagLibrary = null;
            // Created on every call but used only in the no-rows branch.
            PelroRioApp_NotificationService objNotificationService = new PelroRioApp_NotificationService();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtResult = new DataTable();
                dbCom = new DB_Common_Function(oLogger);
                TagLibrary = new TagLibrary(oLogger, oRequestParm, oConfigData);

                // InterfaceType is not part of the query; it only affects validation.
                dtResult = dbCom.DB_GetINTMAPSettings(Home_Entity_ID.ToString(), Product_Code, Template_Code, EventCode, UCPTemplateRef);
                if (dtResult != null & dtResult.Rows.Count > 0)
                {
                    foreach (DataRow drInstance in dtResult.Rows)
                    {
                        try
                        {
                            oIntmap_Settings = new INTMAP_Settings();
                            // The schema is built once per call when the caller passes null. Later
                            // rows reuse the same table, and the Clear below keeps one row's tags
                            // from mixing with the previous row's.
                            if (dtTags_Info == null)
                            {
                                dtTags_Info = cm.GetTagInfoTableSchema();
                            }
                            // Cleared for every row, including rows that are skipped or read no
                            // tags. After the loop the table reflects only the last row reached.
                            dtTags_Info.Rows.Clear();

                            // Reset before the lookup so that a row whose entity has no
                            // STP_OUD_ServiceUserPasswordSource value cannot inherit the previous
                            // row's source. The builders treat a null or blank result as "no
                            // vault" through IsNullOrWhiteSpace.
                            cfgFXD_OUD_ServiceUserPasswordSource = "";                       
                            // The entity id comes from the row, not from the Home_Entity_ID
                            // argument, so rows for different entities can use different secret
                            // sources.
                            cfgFXD_OUD_ServiceUserPasswordSource =Convert.ToString(PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("STP_OUD_ServiceUserPasswordSource", cm.Get_Int_Record_Value(drInstance, "Entity_Id"), "STP"));
                            oLogger.LogDebugMessage("Config STP_OUD_ServiceUserPasswordSource : "+ cfgFXD_OUD_ServiceUserPasswordSource);


                            // Must run before the channel switch. The switch reads
                            // Export_Channel_Id from it, and the HTTP POST builder forms its
                            // decryption key from the Entity_Name, Product_Name, Event_Name and
                            // Template_Code set here.
                            SetCommonDataOfINTMAP(drInstance, ref oIntmap_Settings);

                            // Compares the upper-cased channel id, so 'http post' selects the HTTP
                            // POST builder. A channel not listed gets no channel settings, and
                            // Validate_INTMAP_Setting then returns false through its default case.
                            // FTP and SFTP share one builder, as do the two Brararia channels.
                            switch (oIntmap_Settings.Export_Channel_Id.ToUpper())
                            {
                                case "MQSERIES":
                                    SetMQSeriesDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "HTTP POST":
                                    SetHTTPPOSTDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "E-MAIL":
                                    SetEMAILDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "FTP":
                                case "SFTP":
                                    SetSFTPDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "HARDDRIVE":
                                    SetHARDDRIVEDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "SONICMQ":
                                    SetSonicMQDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "BRARARIA API":
                                case "BRARARIA SSL API":
                                    SetBrarariaAPIDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                                case "DRADANOR":
                                    SetWEBMETHODAPIDataOfINTMAP(drInstance, ref oIntmap_Settings);
                                    break;
                            }

                            // Invalid rows are logged as a warning and skipped with continue; they
                            // never reach the list and never read tags.
                            oIntmap_Settings.IsValid = Validate_INTMAP_Setting(oIntmap_Settings, InterfaceType);
                            if (oIntmap_Settings.IsValid)
                            {
                                // Tags are read only when a source file path is set, or when the
                                // HTTP POST method is something other than GET. Example: an HTTP
                                // POST row with method GET and no source path keeps whatever
                                // Tags_Info a new INTMAP_Settings starts with.
                                if (!string.IsNullOrWhiteSpace(oIntmap_Settings.Source_File_Path)
                                    || (oIntmap_Settings.PelroRio_HTTPPOST_Settings != null && oIntmap_Settings.PelroRio_HTTPPOST_Settings.HTTP_Method != "GET"))
                                {

                                    string strTemplateContent = string.Empty;
                                    // Use_Db_Template 'Y' takes the stored template even if a
                                    // source path is also set; SetCommonDataOfINTMAP turns a blank
                                    // flag into 'N'. If the source file is missing, ReadAllText
                                    // throws, and the catches below abort the whole load.
                                    if (oIntmap_Settings.Use_Db_Template == "Y")
                                        strTemplateContent = oIntmap_Settings.Db_Template_Content;
                                    else if (!string.IsNullOrWhiteSpace(oIntmap_Settings.Source_File_Path))
                                        strTemplateContent = File.ReadAllText(oIntmap_Settings.Source_File_Path);

                                    // The content is only tested for being blank; TagLibrary
                                    // receives the settings object, not this string.
                                    if (!string.IsNullOrWhiteSpace(strTemplateContent))
                                    {
                                        // Fills the shared dtTags_Info, which is converted into
                                        // this row's Tags_Info before the next row clears the
                                        // table.
                                        TagLibrary.StartReadingTags(oIntmap_Settings, ref dtTags_Info);
                                        oIntmap_Settings.Tags_Info = dtTags_Info.ToList<Tags_Info>();
                                    }
                                    else
                                        oIntmap_Settings.Tags_Info = null;
                                }
                            }
                            else
                            {
                                oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Warning_Log, "interface template mapping validation failed.");
                                continue;
                            }
                            // Creates the caller's list on demand, so a null list passed by ref
                            // comes back filled.
                            if (oLstIntMap_Settings == null) { oLstIntMap_Settings = new List<INTMAP_Settings>(); }
                            oLstIntMap_Settings.Add(oIntmap_Settings);
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogErrorMessage("Error while reading INTMAP " + ex.ToString());
                            // Rethrown to the outer catch, so one bad row stops processing of all
                            // remaining rows.
                            throw ex;
                        }
                    }
                }
                else
                {
                    // Sent only when the query returns no rows. The entity id comes from the
                    // request parameters rather than Home_Entity_ID, and the method then returns
                    // without error.
                    objNotificationService.sendEmail(oRequestParm.Home_Entity_ID.ToString(), "Unable to find Interface Mapping settings", "", oConfigData, false, "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while evaluating Initialize_INTMAP_Settings " + ex.ToString());
                }
                // Any failure, including one from a single row, stops the whole load. The failure
                // is wrapped in a PelroRioServiceException, so rows already added may leave the
                // list partly filled.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // Only local references are cleared; objects already stored in the caller's list
                // are unaffected.
                if (dbCom != null) { dbCom = null; }
                if (dtResult != null) { dtResult = null; }
                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        /// <summary>
        /// Copies the columns shared by every channel into oIntMap and fills in defaults. A blank
        /// message type becomes FREE TEXT, and a blank debug flag or blank Use_Db_Template becomes
        /// 'N'. Integer ids are read through CommonMethod.Get_Int_Record_Value and text through
        /// Get_Record_Value.
        /// </summary>
        internal void SetCommonDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            CommonMethod cm = new CommonMethod();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oIntMap.FTDP_Id = cm.Get_Int_Record_Value(dr, "FTDP_Id");
                oIntMap.Template_Id = cm.Get_Int_Record_Value(dr, "Template_Id");
                oIntMap.Template_Code = dr.Get_Record_Value("Template_Code");
                oIntMap.Template_Name = dr.Get_Record_Value("Template_Name");
                oIntMap.Product_Code = dr.Get_Record_Value("Product_Code");
                oIntMap.Product_Id = cm.Get_Int_Record_Value(dr, "Product_Id");
                oIntMap.Product_Name = dr.Get_Record_Value("Product_Name");
                oIntMap.Entity_Code = dr.Get_Record_Value("Entity_Code");
                oIntMap.Entity_Id = cm.Get_Int_Record_Value(dr, "Entity_Id");
                oIntMap.Entity_Name = dr.Get_Record_Value("Entity_Name");
                oIntMap.Event_Code = dr.Get_Record_Value("Event_Code");
                oIntMap.Event_Id = cm.Get_Int_Record_Value(dr, "Event_Id");
                oIntMap.Event_Name = dr.Get_Record_Value("Event_Name");
                oIntMap.Product_Event_Description = dr.Get_Record_Value("Product_Event_Description");
                // Drives the channel switch in both Initialize_INTMAP_Settings and
                // Validate_INTMAP_Setting.
                oIntMap.Export_Channel_Id = dr.Get_Record_Value("Export_Channel_Id");
                oIntMap.Export_Trade_Id = dr.Get_Record_Value("Export_Trade_Id_Format");
                oIntMap.Interface_MessageType = dr.Get_Record_Value("Interface_MessageType");
                oIntMap.UCP_Template_Id = cm.Get_Int_Record_Value(dr, "UCP_Template_Id");
                if (string.IsNullOrEmpty(oIntMap.Interface_MessageType) && string.IsNullOrWhiteSpace(oIntMap.Interface_MessageType))
                {
                    oIntMap.Interface_MessageType = "FREE TEXT";
                }
                oIntMap.Archive_Path = dr.Get_Record_Value("Archive_Path");
                oIntMap.Auto_Export_YN = dr.Get_Record_Value("Auto_Export_YN");
                oIntMap.Active_YN = dr.Get_Record_Value("Active_YN");
                oIntMap.File_Sent_By = dr.Get_Record_Value("File_Sent_By");
                oIntMap.File_Sent_To = dr.Get_Record_Value("File_Sent_To");
                oIntMap.Local_File_Name = dr.Get_Record_Value("Local_File_Name");
                oIntMap.Local_Folder_Name = dr.Get_Record_Value("Local_Folder_Name");
                oIntMap.File_Generation_Method = dr.Get_Record_Value("File_Generation_Method");
                oIntMap.Condition_Type = dr.Get_Record_Value("Condition_Type");
                oIntMap.Condition_Value = dr.Get_Record_Value("Condition_Value");
                oIntMap.Condition_YN = dr.Get_Record_Value("Condition_YN");
                oIntMap.Condition_Type2 = dr.Get_Record_Value("Condition_Type2");
                oIntMap.Condition_Value2 = dr.Get_Record_Value("Condition_Value2");
                oIntMap.Condition_YN2 = dr.Get_Record_Value("Condition_YN2");
                oIntMap.Condition_Type3 = dr.Get_Record_Value("Condition_Type3");
                oIntMap.Condition_Value3 = dr.Get_Record_Value("Condition_Value3");
                oIntMap.Condition_YN3 = dr.Get_Record_Value("Condition_YN3");
                oIntMap.Condition_Type4 = dr.Get_Record_Value("Condition_Type4");
                oIntMap.Condition_Value4 = dr.Get_Record_Value("Condition_Value4");
                oIntMap.Condition_YN4 = dr.Get_Record_Value("Condition_YN4");
                oIntMap.Debug_Flag_YN = dr.Get_Record_Value("Debug_Flag_YN");
                if (oIntMap.Debug_Flag_YN == "")
                {
                    oIntMap.Debug_Flag_YN = "N";
                }
                oIntMap.GUI_YN = dr.Get_Record_Value("GUI_YN");
                oIntMap.Heart_Beat_App_YN = dr.Get_Record_Value("Heart_Beat_App_YN");
                oIntMap.Heart_Beat_Source_File_Path = dr.Get_Record_Value("Heart_Beat_Source_File_Path");
                // Starts false; Initialize_INTMAP_Settings overwrites it with the validation
                // result.
                oIntMap.IsValid = false;
                oIntMap.Log_File_Path = dr.Get_Record_Value("Log_File_Path");
                oIntMap.Output_Directory_Path = dr.Get_Record_Value("Output_Directory_Path");
                oIntMap.Output_File_Extension = dr.Get_Record_Value("Output_File_Extension");
                oIntMap.Source_File_Extension = dr.Get_Record_Value("Source_File_Extension");
                oIntMap.Source_File_Path = dr.Get_Record_Value("Source_File_Path");
                if (dr.Get_Record_Value("Use_Db_Template") == "")
                {
                    oIntMap.Use_Db_Template = "N";
                }
                else
                {
                    oIntMap.Use_Db_Template = dr.Get_Record_Value("Use_Db_Template");
                }
                // Used as the template text only when Use_Db_Template is 'Y'.
                oIntMap.Db_Template_Content = dr.Get_Record_Value("FTDP_Template_Content");
                // Trimmed and upper-cased before comparing, so ' yes ' and 'y' both turn the flag
                // on.
                if (dr.Get_Record_Value("FTDP_Use_Free_TagYN").ToUpper().Trim() == "Y" || dr.Get_Record_Value("FTDP_Use_Free_TagYN").ToUpper().Trim() == "YES")
                {
                    oIntMap.FTDP_Use_FreeFormat_Tag_YN = true;
                }
                else
                {
                    oIntMap.FTDP_Use_FreeFormat_Tag_YN = false;
                }
                // Unlike the free-tag flag, this match is exact: 'Y' or 'YES' give true, while 'y'
                // or 'yes' give false.
                if (dr.Get_Record_Value("FTDP_ExtEncryptionYN") == "")
                {
                    oIntMap.FTDP_ExtEncryptionToDataYN = false;
                }
                else if (dr.Get_Record_Value("FTDP_ExtEncryptionYN") == "YES" || dr.Get_Record_Value("FTDP_ExtEncryptionYN") == "Y")
                {
                    oIntMap.FTDP_ExtEncryptionToDataYN = true;
                }
                else
                {
                    oIntMap.FTDP_ExtEncryptionToDataYN = false;
                }



                if (dr.Get_Record_Value("FTDP_ExtEncryptionKey") == "")
                {
                    oIntMap.FTDP_ExtEncryptionKey = "";
                }
                else if (dr.Get_Record_Value("FTDP_ExtEncryptionKey") == "")
                {
                    oIntMap.FTDP_ExtEncryptionKey = "";
                }
                else
                {
                    oIntMap.FTDP_ExtEncryptionKey = dr.Get_Record_Value("FTDP_ExtEncryptionKey");
                }

                if (dr.Get_Record_Value("FTDP_Validate_STPMessage_ParsingError_YN") == "")
                {
                    oIntMap.ValidateSTPMessageParsingErrorYN = false;
                }
                else
                {
                    // Only the exact value 'Y' gives true; 'YES' or 'y' give false.
                    oIntMap.ValidateSTPMessageParsingErrorYN = dr.Get_Record_Value("FTDP_Validate_STPMessage_ParsingError_YN") == "Y";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cm != null) { cm = null; }
                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        /// <summary>
        /// Builds the MQSeries settings: ports, channels, queue managers and queues for export,
        /// import and notification, plus an optional request-sync mode. The SSL configuration is
        /// assigned in all three branches below, and the message type is fixed to MQSTR.
        /// </summary>
        internal void SetMQSeriesDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_MQSeries_Settings mqSettings = new PelroRio_MQSeries_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The export port is taken only when it is not blank. A blank value leaves the
                // default set by PelroRio_MQSeries_Settings.
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("Export_Port_Number")))
                {
                    mqSettings.Export_Port_Number = dr.Get_Record_Value("Export_Port_Number");
                }
                // Validate_INTMAP_Setting requires the export channel name, queue manager and
                // queue name read here to be non-empty.
                mqSettings.Export_Queue_Channel_Name = dr.Get_Record_Value("Export_Channel_Name");
                mqSettings.Export_Queue_Manager = dr.Get_Record_Value("Export_Queue_Manager");
                mqSettings.Export_Queue_Name = dr.Get_Record_Value("Export_Queue_Name");
                mqSettings.Import_Port_Number = dr.Get_Record_Value("Import_Port_Number");
                mqSettings.Import_Queue_Channel_Name = dr.Get_Record_Value("Import_Channel_Name");
                mqSettings.Import_Queue_Manager = dr.Get_Record_Value("Import_Queue_Manager");
                mqSettings.Import_Queue_Name = dr.Get_Record_Value("Import_Queue_Name");
                mqSettings.SSL_Enabled = dr.Get_Bool_Record_Value("SSL_Enabled");
                mqSettings.FailOverServerIP = dr.Get_Record_Value("FTDP_Misc14");

                // Case-insensitive, so 'two way' also enables request-sync mode. Any other value
                // leaves MQCommunicationWay, IBMMessageType and the correlation fields at the
                // defaults of PelroRio_MQSeries_Settings.
                if (dr.Get_Record_Value("DeleveryMode").ToString().ToUpper() == "TWO WAY")
                {
                    mqSettings.MQCommunicationWay = MQ_Communication_Way_REQUESTSYNC;
                    mqSettings.IBMMessageType = NDLib.MQService.DataContracts.IBMMessageType.DATAGRAM;
                    // Destination is compared case-insensitively with MessageID_To_CorrelationID.
                    // Every other value, blank included, selects correlation id to correlation id.
                    if (dr.Get_Record_Value("Destination").ToString().ToUpper() == "MessageID_To_CorrelationID".ToUpper())
                    {
                        mqSettings.IBMMQCorrelationMethod = NDLib.MQService.DataContracts.MQCorrelationMethod.MessageIDToCorrelationID;
                    }
                    else
                    {
                        mqSettings.IBMMQCorrelationMethod = NDLib.MQService.DataContracts.MQCorrelationMethod.CorrelationIDToCorrelationID;
                    }

                    mqSettings.UseCorrelationMethod = true;


                }
                // The MQ server address comes from MQ_SERVER_IP, separate from the failover
                // address read from FTDP_Misc14 above.
                mqSettings.ServerName = dr.Get_Record_Value("MQ_SERVER_IP");
                mqSettings.Notification_ServerIP = dr.Get_Record_Value("Notification_ServerIP");
                mqSettings.Notification_PortNo = dr.Get_Record_Value("Notification_PortNo");
                mqSettings.Notification_Queue_Manager = dr.Get_Record_Value("Notification_Queue_Manager");
                mqSettings.Notification_Queue_Name = dr.Get_Record_Value("Notification_Queue_Name");
                mqSettings.Notification_Queue_Channel_Name = dr.Get_Record_Value("Notification_Queue_Channel_Name");
                // Only the exact values '1' or 'True' read the certificate, cipher and key
                // columns. A blank value, or any other text, gives a configuration with IsSSL
                // false and empty strings. Example: 'true' in lower case takes the non-SSL branch.
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("SSL_Enabled")))
                {
                    if (dr.Get_Record_Value("SSL_Enabled") == "1" || dr.Get_Record_Value("SSL_Enabled") == "True")
                    {
                        // UserKeyValue is decrypted with FTDP_Misc17 as the key id and FTDP_Misc18
                        // as the value, while UserKey keeps the key id text itself.
                        mqSettings.IBMMQSSLConfiguration = new MQSSLConfiguration()
                        {
                            CertificateLableName = dr.Get_Record_Value("FTDP_Misc20"),
                            FipsRequired = dr.Get_Record_Value("FIPSRequired"),
                            CipherSpec = dr.Get_Record_Value("FTDP_Misc15"),
                            CipherSuite = dr.Get_Record_Value("FTDP_CipherSuites"),
                            IsSSL = (dr.Get_Record_Value("SSL_Enabled") == "1" || dr.Get_Record_Value("SSL_Enabled") == "True") ? true : false,
                            IsTransportClient = (dr.Get_Record_Value("FTDP_Misc19") == "1") ? true : false,
                            SslKeyRepository = dr.Get_Record_Value("ClientPrivateKeyFile"),
                            SslPeerName = dr.Get_Record_Value("SSLpeername"),
                            UserKey = dr.Get_Record_Value("FTDP_Misc17"),
                            UserKeyValue = new DecryptKey().GetDescryptValue(oLogger, dr.Get_Record_Value("FTDP_Misc17"), dr.Get_Record_Value("FTDP_Misc18")),
                            SSLCertStorePath = dr.Get_Record_Value("ClientCertificateFile")
                        };

                    }
                    else
                    {
                        // Same shape as the blank case below. Only IsTransportClient still follows
                        // the row, and it is true only when FTDP_Misc19 is exactly '1'.
                        mqSettings.IBMMQSSLConfiguration = new MQSSLConfiguration()
                        {
                            CertificateLableName = "",
                            FipsRequired = "",
                            CipherSpec = "",
                            CipherSuite = "",
                            IsSSL = false,
                            IsTransportClient = (dr.Get_Record_Value("FTDP_Misc19") == "1") ? true : false,
                            SslKeyRepository = "",
                            SslPeerName = "",
                            UserKey = "",
                            UserKeyValue = ""
                        };
                    }


                }
                else
                {
                    mqSettings.IBMMQSSLConfiguration = new MQSSLConfiguration()
                    {
                        CertificateLableName = "",
                        FipsRequired = "",
                        CipherSpec = "",
                        CipherSuite = "",
                        IsSSL = false,
                        IsTransportClient = (dr.Get_Record_Value("FTDP_Misc19") == "1") ? true : false,
                        SslKeyRepository = "",
                        SslPeerName = "",
                        UserKey = "",
                        UserKeyValue = ""
                    };
                }
                // The CCSID is passed on as text; no numeric check is made here.
                mqSettings.CCSID = dr.Get_Record_Value("FTDP_Misc4");
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("FTDP_Misc5")))
                {
                    mqSettings.Encoding = Convert.ToInt32(dr.Get_Bool_Record_Value("FTDP_Misc5"));
                }
                mqSettings.MessageType = "MQSTR";
                oIntMap.PelroRio_MQSeries_Settings = mqSettings;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The settings object is already stored in oIntMap, so clearing this local does
                // not remove it from there.
                if (mqSettings != null) { mqSettings = null; }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the HTTP POST settings, including the auth parameters. With a vault source, the
        /// request password comes from the vault and the client certificate password is taken raw
        /// from the row. Without one, the request password is taken raw from the row and the
        /// certificate password is decrypted.
        /// </summary>
        internal void SetHTTPPOSTDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_HTTPPOST_Settings httpPostSettings = new PelroRio_HTTPPOST_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                httpPostSettings.URL = dr.Get_Record_Value("Server_Name");
                httpPostSettings.UserName = dr.Get_Record_Value("UserName");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    // This vault lookup is keyed by Default_Mail_Sender_Address, not by UserName
                    // as in the other builders.
                    httpPostSettings.Password = GetServicePasswordFromVault(dr.Get_Record_Value("Default_Mail_Sender_Address"), cfgFXD_OUD_ServiceUserPasswordSource);                  
                }
                else
                {
                    httpPostSettings.Password = dr.Get_Record_Value("Password");
                }
                httpPostSettings.UserName_Variable = "";
                httpPostSettings.Message_Variable = "";
                httpPostSettings.Password_Variable = "";
                httpPostSettings.HTTP_Request = dr.Get_Record_Value("CommunicationMode");
                // HTTP_Method comes from FTDP_Misc20. The loader and the validator compare it with
                // 'GET' exactly, so 'get' counts as a non-GET method.
                httpPostSettings.HTTP_Method = dr.Get_Record_Value("FTDP_Misc20");
                httpPostSettings.FunctionType = dr.Get_Record_Value("FunctionType");
                httpPostSettings.FunctionSource = dr.Get_Record_Value("FunctionSource");
                httpPostSettings.FunctionMethodName = dr.Get_Record_Value("FunctionMethodName");
                httpPostSettings.FTDP_Object_Contract_Name = dr.Get_Record_Value("FTDP_Object_Contract_Name");
                httpPostSettings.ResponseFilePath = dr.Get_Record_Value("FTDP_Response_FilePath");
                httpPostSettings.HTTP_Content_Type = dr.Get_Record_Value("FTDP_Misc18");
                httpPostSettings.SSLClientCertificatePath = dr.Get_Record_Value("FTDP_ClientCertificateFile");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    httpPostSettings.SSLClientCertificatePassword = dr.Get_Record_Value("FTDP_ClientCertificatePassword");
                }
                else
                {
                    string password = "";
                    // The decryption key id is the plain concatenation of four fields set by
                    // SetCommonDataOfINTMAP. Example: entity 'E1', product 'P1', event 'EV1' and
                    // template 'T1' give key id 'E1P1EV1T1', so renaming any of them changes the
                    // key.
                    password = oIntMap.Entity_Name + oIntMap.Product_Name + oIntMap.Event_Name + oIntMap.Template_Code;
                    httpPostSettings.SSLClientCertificatePassword = new DecryptKey().GetDescryptValue(oLogger, password, dr.Get_Record_Value("FTDP_ClientCertificatePassword"));
                }
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("FTDP_Misc19")))
                {
                    httpPostSettings.RequestProcessingType = dr.Get_Record_Value("FTDP_Misc19");
                }
                // A value of 0 read from FTDP_Misc6 is replaced by 1; negative values are kept as
                // they are.
                httpPostSettings.NoOfRetryAttemptToExecuteSP = new CommonMethod().Get_Int_Record_Value(dr, "FTDP_Misc6");
                if (httpPostSettings.NoOfRetryAttemptToExecuteSP == 0)
                {
                    httpPostSettings.NoOfRetryAttemptToExecuteSP = 1;
                }
                // HeaderParameters comes from the VPNName column; a blank value gives an empty
                // string rather than null.
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("VPNName")))
                {
                    httpPostSettings.HeaderParameters = dr.Get_Record_Value("VPNName");
                }
                else
                {
                    httpPostSettings.HeaderParameters = "";
                }
                // Every auth field is copied from an IAPD_ column, except Entity_ID, which uses
                // the common Entity_Id. A blank IAPD_Token_Expiry_Seconds gives 60. Non-numeric
                // text makes Convert.ToInt32 throw, which ends the whole load through the loader's
                // catches.
                httpPostSettings.AuthParams = new AuthParamDefDTO()
                {
                    Access_Token = dr.Get_Record_Value("IAPD_Access_Token"),
                    Auth_Realm = dr.Get_Record_Value("IAPD_Auth_Realm"),
                    Auth_Type = dr.Get_Record_Value("IAPD_Auth_Type"),
                    ClientID = dr.Get_Record_Value("IAPD_ClientID"),
                    Client_Secret = dr.Get_Record_Value("IAPD_Client_Secret"),
                    Entity_ID = oIntMap.Entity_Id,
                    Grant_Type = dr.Get_Record_Value("IAPD_Grant_Type"),
                    Name = dr.Get_Record_Value("IAPD_Name"),
                    Refresh_Token = dr.Get_Record_Value("IAPD_Refresh_Token"),
                    Token_EndPoint = dr.Get_Record_Value("IAPD_Token_EndPoint"),
                    Token_Expiry_Seconds = dr.Get_Record_Value("IAPD_Token_Expiry_Seconds") == "" ? 60 : Convert.ToInt32(dr.Get_Record_Value("IAPD_Token_Expiry_Seconds")),
                    Token_Type = dr.Get_Record_Value("IAPD_Token_Type"),
                    Authentication_Request = dr.Get_Record_Value("IAPD_Authentication_Request"),
                    Authorization_Request = dr.Get_Record_Value("IAPD_Authorization_Request"),
                    Authentication_Response = dr.Get_Record_Value("IAPD_Authentication_Response"),
                    Authorization_Response = dr.Get_Record_Value("IAPD_Authorization_Response"),

                };
                // Set only when the column has text. DateTime.Parse uses the current culture and
                // throws on text it cannot read.
                if (!string.IsNullOrWhiteSpace(dr.Get_Record_Value("IAPD_Access_Token_Updated_At")))
                {
                    httpPostSettings.AuthParams.Token_Updated_At = DateTime.Parse(dr.Get_Record_Value("IAPD_Access_Token_Updated_At"));
                }
                oIntMap.PelroRio_HTTPPOST_Settings = httpPostSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (httpPostSettings != null) { httpPostSettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Builds the e-mail settings; the vault lookup for the sender password is keyed by the
        /// sender address.
        /// </summary>
        internal void SetEMAILDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_Email_Settings emailSettings = new PelroRio_Email_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                emailSettings.Default_Mail_Cc_Address = dr.Get_Record_Value("Default_Mail_CC_Address");
                emailSettings.Default_Mail_Sender_Address = dr.Get_Record_Value("Default_Mail_Sender_Address");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    emailSettings.Default_Mail_Sender_Password = GetServicePasswordFromVault(dr.Get_Record_Value("Default_Mail_Sender_Address"), cfgFXD_OUD_ServiceUserPasswordSource);                   
                }
                else
                {
                    emailSettings.Default_Mail_Sender_Password = dr.Get_Record_Value("Default_Mail_Sender_Password");
                }
                emailSettings.Default_Mail_To_Address = dr.Get_Record_Value("Default_Mail_To_Address");
                emailSettings.Display_Name = dr.Get_Record_Value("Display_Name");
                emailSettings.Outgoing_Mail_Server_Name = dr.Get_Record_Value("Outgoing_Mail_Server_Name");
                emailSettings.Outgoing_Mail_Server_Port = dr.Get_Record_Value("Outgoing_Mail_Server_Port");
                emailSettings.SSL_Enabled = dr.Get_Bool_Record_Value("SSL_Enabled");
                // Fixed subject; its {0} placeholder is left unfilled here.
                emailSettings.Email_Subject = "Deal Number : {0}";
                emailSettings.IsHTMLBody = dr.Get_Bool_Record_Value("IsHtmlBody");
                oIntMap.PelroRio_Email_Settings = emailSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (emailSettings != null) { emailSettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Serves both the FTP and SFTP channels. The vault lookup is keyed by UserName, and
        /// SSL_Enabled is read as a boolean column.
        /// </summary>
        internal void SetSFTPDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_FTP_Settings ftpSettings = new PelroRio_FTP_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                ftpSettings.HostName = dr.Get_Record_Value("Server_Name");
                ftpSettings.UserName = dr.Get_Record_Value("UserName");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    ftpSettings.Password = GetServicePasswordFromVault(dr.Get_Record_Value("UserName"), cfgFXD_OUD_ServiceUserPasswordSource);                   
                }
                else
                {
                    ftpSettings.Password = dr.Get_Record_Value("Password");
                }
                ftpSettings.Port_No = dr.Get_Record_Value("FTP_Port_No");
                ftpSettings.Remote_File_Name = dr.Get_Record_Value("FTP_Remote_File");
                ftpSettings.Remote_Folder = dr.Get_Record_Value("FTP_Remote_Folder");
                ftpSettings.SSL_Enabled = dr.Get_Bool_Record_Value("SSL_Enabled");
                oIntMap.PelroRio_FTP_Settings = ftpSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (ftpSettings != null) { ftpSettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Only paths are copied. The export archive path reuses the Archive_Path column, which
        /// SetCommonDataOfINTMAP also stores.
        /// </summary>
        internal void SetHARDDRIVEDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_HardDrive_Settings hdSettings = new PelroRio_HardDrive_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                hdSettings.Export_File_Path = dr.Get_Record_Value("Export_File_Path");
                hdSettings.Export_File_Archive_Path = dr.Get_Record_Value("Archive_Path");
                hdSettings.Import_File_Archive_Path = dr.Get_Record_Value("Import_File_Archive_Path");
                hdSettings.Import_File_Path = dr.Get_Record_Value("Import_File_Path");
                oIntMap.PelroRio_HardDrive_Settings = hdSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (hdSettings != null) { hdSettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Builds the SonicMQ settings. The URL comes from Server_Name, the timeout stays as text,
        /// and the vault lookup is keyed by UserName.
        /// </summary>
        internal void SetSonicMQDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_SonicMQ_Settings sonicMqSettings = new PelroRio_SonicMQ_Settings();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sonicMqSettings.Communication_Mode = dr.Get_Record_Value("CommunicationMode");
                sonicMqSettings.Correlating_Method = dr.Get_Record_Value("CorrelatingMethod");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    sonicMqSettings.Password = GetServicePasswordFromVault(dr.Get_Record_Value("UserName"), cfgFXD_OUD_ServiceUserPasswordSource);                   
                }
                else
                {
                    sonicMqSettings.Password = dr.Get_Record_Value("Password");
                }
                sonicMqSettings.TimeOut = dr.Get_Record_Value("Timeout");
                sonicMqSettings.URL = dr.Get_Record_Value("Server_Name");
                sonicMqSettings.User_Name = dr.Get_Record_Value("UserName");
                oIntMap.PelroRio_SonicMQ_Settings = sonicMqSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (sonicMqSettings != null) { sonicMqSettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Builds the Brararia settings for both the plain and SSL API channels. Several columns are
        /// assigned more than once below, and the last assignment is the one that takes effect.
        /// </summary>
        internal void SetBrarariaAPIDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_BrarariaAPI_Settings brarariaApiSettings = new PelroRio_BrarariaAPI_Settings();
            CommonMethod cm = new CommonMethod();
            PelroRio_MessageHeader_Properties messageHeaderProps = null;
            // A local copy of the field, read once, so every branch in this method sees the same
            // source.
            string cfgFXD_OUD_ServiceUserPasswordSource = this.cfgFXD_OUD_ServiceUserPasswordSource;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                brarariaApiSettings.Delivery_Mode = dr.Get_Record_Value("DeleveryMode");
                brarariaApiSettings.Destination = dr.Get_Record_Value("Destination");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    brarariaApiSettings.Password = GetServicePasswordFromVault(dr.Get_Record_Value("UserName"), cfgFXD_OUD_ServiceUserPasswordSource);                   
                }
                else
                {
                    // Without a vault source, the stored password is decrypted with the user name
                    // as the key id.
                    brarariaApiSettings.Password = GetDecryptedKeyValue(oLogger, dr.Get_Record_Value("UserName"), dr.Get_Record_Value("Password"));
                }
                // The port comes from the FTP_Port_No column, the same column the FTP builder
                // reads.
                brarariaApiSettings.Port_No = dr.Get_Record_Value("FTP_Port_No");
                brarariaApiSettings.Queue_Name = dr.Get_Record_Value("QueueName");
                brarariaApiSettings.ServerName = dr.Get_Record_Value("Server_Name");
                brarariaApiSettings.SSL_Protocal = dr.Get_Record_Value("SSLProtocol");
                brarariaApiSettings.SSL_Trust_Store_Directory = dr.Get_Record_Value("SSLTrustStoreDirPath");
                brarariaApiSettings.Topic_Name = dr.Get_Record_Value("TopicName");
                brarariaApiSettings.UserName = dr.Get_Record_Value("UserName");
                brarariaApiSettings.VPN_Name = dr.Get_Record_Value("VPNName");
                brarariaApiSettings.TrustedCommonNameList = dr.Get_Record_Value("TrustedCommonNameList");
                brarariaApiSettings.CipherSuites = dr.Get_Record_Value("CipherSuites");
                brarariaApiSettings.AuthenticationSchema = dr.Get_Record_Value("AuthenticationSchema");
                brarariaApiSettings.ClientCertificateFile = dr.Get_Record_Value("ClientCertificateFile");
                brarariaApiSettings.ClientPrivateKeyFile = dr.Get_Record_Value("ClientPrivateKeyFile");
                brarariaApiSettings.ValidateCertificate = dr.Get_Record_Value("ValidateCertificate");
                brarariaApiSettings.ValidateCertificateDate = dr.Get_Record_Value("ValidateCertificateDate");
                // With a vault source and a non-empty ClientPrivateKeyFilePassword column, the
                // column's text is not used. The password already fetched above is reused, and the
                // vault is asked again only if that password came back blank. An empty column
                // gives an empty key password.
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    if (dr.Get_Record_Value("ClientPrivateKeyFilePassword") != "")
                    {
                        if (string.IsNullOrWhiteSpace(brarariaApiSettings.Password))
                        {
                            brarariaApiSettings.ClientPrivateKeyFilePassword = GetServicePasswordFromVault(dr.Get_Record_Value("UserName"), cfgFXD_OUD_ServiceUserPasswordSource);                          
                        }
                        else
                        {
                            brarariaApiSettings.ClientPrivateKeyFilePassword = brarariaApiSettings.Password;
                        }
                    }
                    else
                    {
                        brarariaApiSettings.ClientPrivateKeyFilePassword = "";
                    }
                }
                else
                {
                    // Without a vault source, the private-key password is decrypted with the fixed
                    // key id "PELRORIO" instead of the user name.
                    brarariaApiSettings.ClientPrivateKeyFilePassword = GetDecryptedKeyValue(oLogger, "PELRORIO", dr.Get_Record_Value("ClientPrivateKeyFilePassword"));
                }
                // Integer retry and timeout values are read through
                // CommonMethod.Get_Int_Record_Value.
                brarariaApiSettings.ConnectRetriesPerHost = cm.Get_Int_Record_Value(dr, "FTDP_Misc6");
                brarariaApiSettings.NumberOfRetry = cm.Get_Int_Record_Value(dr, "FTDP_Misc7");
                brarariaApiSettings.ReconnectRetries = cm.Get_Int_Record_Value(dr, "FTDP_Misc8");
                brarariaApiSettings.ReconnectRetriesWaitInMsecs = cm.Get_Int_Record_Value(dr, "FTDP_Misc9");
                brarariaApiSettings.ResponseTimeOut = cm.Get_Int_Record_Value(dr, "FTDP_Misc10");
                // FailOverServerName and FailOverPort_No are assigned three times in this method.
                // The values that remain are Notification_Queue_Manager for the server and
                // Notification_Queue_Name for the port, both set further down.
                brarariaApiSettings.FailOverServerName = dr.Get_Record_Value("Notification_Queue_Name");
                brarariaApiSettings.FailOverPort_No = dr.Get_Record_Value("Notification_Queue_Channel_Name");
                // 'YES' or 'Y' in FTDP_Misc19, compared case-insensitively, turns pooling on. The
                // same test is repeated below with the same result.
                if (dr.Get_Record_Value("FTDP_Misc19").ToUpper() == "YES" || dr.Get_Record_Value("FTDP_Misc19").ToUpper() == "Y")
                {
                    brarariaApiSettings.UseConnectionPool = true;
                }
                else
                {
                    brarariaApiSettings.UseConnectionPool = false;
                }
                brarariaApiSettings.ClientName = dr.Get_Record_Value("FTDP_Misc16");
                brarariaApiSettings.FailOverServerName = dr.Get_Record_Value("FTDP_Misc11");
                brarariaApiSettings.FailOverPort_No = dr.Get_Record_Value("FTDP_Misc12");
                brarariaApiSettings.ClientDescription = dr.Get_Record_Value("FTDP_Misc17");

                // DomainName reads the same Notification_Queue_Manager column that later becomes
                // FailOverServerName, so the two end up equal.
                messageHeaderProps = new PelroRio_MessageHeader_Properties()
                {
                    DomainName = dr.Get_Record_Value("Notification_Queue_Manager"),
                    SubDomainName = dr.Get_Record_Value("FTDP_Misc14"),
                    CountryCode = dr.Get_Record_Value("FTDP_Misc15")
                };
                brarariaApiSettings.MessageHeaderProp = messageHeaderProps;

                brarariaApiSettings.FailOverServerName = dr.Get_Record_Value("Notification_Queue_Manager");
                brarariaApiSettings.FailOverPort_No = dr.Get_Record_Value("Notification_Queue_Name");
                if (dr.Get_Record_Value("FTDP_Misc19").ToUpper() == "YES" || dr.Get_Record_Value("FTDP_Misc19").ToUpper() == "Y")
                {
                    brarariaApiSettings.UseConnectionPool = true;
                }
                else
                {
                    brarariaApiSettings.UseConnectionPool = false;
                }
                brarariaApiSettings.ClientName = dr.Get_Record_Value("FTDP_Misc16");


                oIntMap.PelroRio_BrarariaAPI_Settings = brarariaApiSettings;
            }
            catch (Exception ex) { throw ex; }
            finally { if (brarariaApiSettings != null) { brarariaApiSettings = null; } cm = null; oLogger.WriteMethodEndDebugSymbol(); }
        }


        /// <summary>
        /// Asks the provider registered for source to return the secret for userId. The password is
        /// returned only on a Success status. A missing provider or any other status throws
        /// InvalidOperationException, which is logged and rethrown, so the calling builder fails
        /// and the loader aborts.
        /// </summary>
        internal string GetServicePasswordFromVault(string userId, string source)
        {
            string password = string.Empty;
            ExternalUserSecretProvider.IExternalCredentialProvider loadedProvider = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The provider is chosen by the source name read from entity config for the
                // current row.
                loadedProvider = ExternalUserSecretProvider.ExternalUserSecretFactory.Provider(source);
                if (loadedProvider != null)
                {
                    var result = new PelroRio.DataContracts.Common.PelroRioCommonResponse();
                    // The password arrives through the out parameter and is discarded unless the
                    // status is Success.
                    result = loadedProvider.GetSecret(userId, oLogger, out password);
                    if (result.Status == PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Success)
                    {
                        oLogger.LogDebugMessage(string.Format(" User name : {0} , Hashi corp api pwd retrieved ", userId));
                        return password;
                    }                                   

                }
                throw new InvalidOperationException(
                              string.Format("Error occurred while retrieving the secret from source [{0}] for the user [{1}]", source, userId));

            }
            catch (Exception ex)
            {
                // Logs the innermost exception's message when it has text, and the full exception
                // otherwise.
                if (ex.GetBaseException() != null && !string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                {
                    oLogger.LogErrorMessage("Error while GetServicePasswordFromVault " + ex.GetBaseException().Message);
                }
                else
                {
                    oLogger.LogErrorMessage("Error while GetServicePasswordFromVault " + ex.ToString());
                }

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the dradaNor settings. The DomainName and CountryCode values reuse the mail
        /// password and CC columns. SSL is "Y" whenever a trust store path is present in
        /// FTDP_HB_Template_Document_Path.
        /// </summary>
        internal void SetWEBMETHODAPIDataOfINTMAP(DataRow dr, ref INTMAP_Settings oIntMap)
        {
            PelroRio_WebMethod_Settings dradaNorettings = new PelroRio_WebMethod_Settings();
            DecryptKey keyAlgorithm = new DecryptKey();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dradaNorettings.URL = dr.Get_Record_Value("Server_Name");
                dradaNorettings.Export_Topic_Name = dr.Get_Record_Value("Export_Topic_Name");
                dradaNorettings.Import_Topic_Name = dr.Get_Record_Value("Import_Topic_Name");
                dradaNorettings.ConnectionFactory = dr.Get_Record_Value("ConnectionFactory");
                dradaNorettings.ClientGroup = dr.Get_Record_Value("ClientGroup");
                dradaNorettings.DomainName = dr.Get_Record_Value("Default_Mail_Sender_Password");
                dradaNorettings.CountryCode = dr.Get_Record_Value("Default_Mail_CC_Address");
                if (dr.Get_Record_Value("FTDP_HB_Template_Document_Path") != "")
                {
                    dradaNorettings.SSL = "Y";
                }
                else
                {
                    dradaNorettings.SSL = "N";
                }
                dradaNorettings.UserName = dr.Get_Record_Value("UserName");
                if (!string.IsNullOrWhiteSpace(cfgFXD_OUD_ServiceUserPasswordSource))
                {
                    dradaNorettings.Password = GetServicePasswordFromVault(dr.Get_Record_Value("UserName"), cfgFXD_OUD_ServiceUserPasswordSource);                   
                }
                else
                {
                    // Without a vault source, the stored password is decrypted with the user name
                    // as the key id, as in the Brararia builder.
                    dradaNorettings.Password = keyAlgorithm.GetDescryptValue(oLogger, dr.Get_Record_Value("UserName"), dr.Get_Record_Value("Password"));
                }
                dradaNorettings.Entity_Name = dr.Get_Record_Value("Entity_Name");
                dradaNorettings.SSL_Trust_Store_Directory = dr.Get_Record_Value("FTDP_HB_Template_Document_Path");
                oIntMap.PelroRio_WebMethod_Settings = dradaNorettings;
                string _strSSL = string.Empty;
                if (dradaNorettings.SSL == "Y")
                {
                    _strSSL = "Y";
                }
                else
                {
                    _strSSL = "N";
                }
                bool _blnSSL = _strSSL == "Y";
            }
            catch (Exception ex) { throw ex; }
            finally { if (dradaNorettings != null) { dradaNorettings = null; } oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Returns false when a required path or channel value is missing, for an unknown channel,
        /// or on any exception; otherwise it returns true. Only the first block touches the file
        /// system.
        /// </summary>
        internal bool Validate_INTMAP_Setting(INTMAP_Settings oIntmapSettings, string InterfaceType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The path checks run only for non-import rows with Use_Db_Template 'N' whose HTTP
                // POST settings exist with a method other than GET. InterfaceType is upper-cased,
                // so 'import' also skips them, while an empty InterfaceType does not. A null
                // InterfaceType makes ToUpper throw, and the catch returns false.
                if (InterfaceType.ToUpper() != "IMPORT" && oIntmapSettings.Use_Db_Template == "N" && (oIntmapSettings.PelroRio_HTTPPOST_Settings != null && oIntmapSettings.PelroRio_HTTPPOST_Settings.HTTP_Method != "GET"))
                {
                    if (!System.IO.Directory.Exists(oIntmapSettings.Output_Directory_Path))
                    {
                        oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Output directory path '" + oIntmapSettings.Output_Directory_Path + "' does not exists.");
                        return false;
                    }

                    // An empty source path passes; only a path that is given but does not exist
                    // fails.
                    if (!string.IsNullOrEmpty(oIntmapSettings.Source_File_Path) && !System.IO.File.Exists(oIntmapSettings.Source_File_Path))
                    {
                        oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "source file path '" + oIntmapSettings.Source_File_Path + "' does not exists.");
                        return false;
                    }
                }

                // MQSeries needs a channel, a queue manager and a queue name, and dradaNor needs
                // a URL and an export topic. The other known channels pass without further checks,
                // while any unknown channel fails.
                switch (oIntmapSettings.Export_Channel_Id.ToUpper())
                {
                    case "MQSERIES":
                        // Compared with the empty string only, so a value made of spaces passes.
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
                    case "HTTP POST":
                        break;
                    case "E-MAIL":
                        break;
                    case "FTP":
                    case "SFTP":
                        break;
                    case "HARDDRIVE":
                        break;
                    case "SONICMQ":
                        break;
                    case "BRARARIA API":
                    case "BRARARIA SSL API":
                        break;
                    case "DRADANOR":
                        // URL and Export_Topic_Name come from SetWEBMETHODAPIDataOfINTMAP, which
                        // reads Server_Name and the Export_Topic_Name column.
                        if (oIntmapSettings.PelroRio_WebMethod_Settings.URL == "")
                        {
                            return false;
                        }
                        if (oIntmapSettings.PelroRio_WebMethod_Settings.Export_Topic_Name == "")
                        {
                            return false;
                        }
                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception counts as invalid. Nothing is logged here, and the loader logs
                // only a generic warning for the row.
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Linear search by FTDP_Id that returns the first match, or null for a null or empty list
        /// or when nothing matches. It reads no instance field, so it works on an instance built
        /// with the parameterless constructor.
        /// </summary>
        internal INTMAP_Settings GetIntmapSettings(int IntmapSettingID, List<INTMAP_Settings> oListINTMAPSetup)
        {
            if (oListINTMAPSetup != null && oListINTMAPSetup.Count > 0)
            {
                foreach (INTMAP_Settings Inst in oListINTMAPSetup)
                {
                    if (Inst.FTDP_Id == IntmapSettingID)
                    {
                        return Inst;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Other Method
        /// <summary>
        /// Thin wrapper over DecryptKey.GetDescryptValue. Its oLogger parameter hides the field of
        /// the same name, so the logger passed in is the one used. Any exception goes back to the
        /// caller.
        /// </summary>
        internal string GetDecryptedKeyValue(Logger oLogger, string KeyId, string KeyValue)
        {
            DecryptKey objDecryptKey = new DecryptKey();
            try
            {
                return objDecryptKey.GetDescryptValue(oLogger, KeyId, KeyValue);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDecryptKey = null;
            }
        }

        #endregion
    }
}
