/*
 * Generates and exports interface message files for one or more product codes, and also records
 * high acknowledgements and heartbeat status. FileGenService picks a per-run logger and either
 * exports straight away for an internal event-based deal or hands off to doFileGeneration.
 * doFileGeneration loads config and mapping settings through Get_Config_Data and
 * Get_INTMAP_Settings, then calls GenerateDocument once per colon-separated product code, or
 * repeatedly in heartbeat mode until the caller's binary stops reporting. The methods share
 * instance fields rather than passing values, chiefly oLogger, oConfig_Data, oInterfaceParams and
 * oLstIntMap_Settings, so a logger must be in place before any method that logs is called.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using System.Data;
using System.Xml.Serialization;
using PelroRio.Services.Interface.DatabaseClass;

using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data.SqlClient;
using System.IO;

using System.Resources;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Interface.Service
{
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        #region -------------Private variables--------------------------
            /// <summary>
            /// Shared by every method. FileGenService clears and rebuilds it per run, and the two
            /// heartbeat query methods replace it and then set it to null in their finally blocks,
            /// so a caller must get a new logger set before using any method that logs through this
            /// field.
            /// </summary>
            private Logger oLogger;
            /// <summary>
            /// Filled in doFileGeneration and InsertUpdateBrarariaHighAck, either from
            /// Get_Config_Data or from the caller's copy. Update_HeartBeat_Status reads
            /// CONFIG_INTERFACE_METHOD from it, and Get_INTMAP_Settings hands its current value to
            /// the mapping object, so the value held at that moment is the one the mapping sees.
            /// </summary>
            private Config_Data oConfig_Data;           
            private const string MQ_Communication_Way_REQUESTSYNC = "REQUEST_SYNC";

            private const string INTERNAL_B2B = "INTERNAL_B2B";
            private const string EXTERNAL_B2B = "EXTERNAL_B2B";
            private const string OPTIONS = "OPTIONS";
            private const string HB_File = "HB";
            private const string Manual_Export = "MANUAL";
            /// <summary>
            /// With .NET custom numeric formatting the commas only switch on group separators;
            /// digits are grouped by the culture's group size, not at the written positions, so
            /// 1234567 formats as "1,234,567" under an English culture.
            /// </summary>
            private const string FileGenNumberFormat = "###,###,####,###";
            private const string CcyInfoFunctionName = "DCGFUN_CURRENCY_INFO";

            private const int BinaryStopedInterval  = 60;
            internal const string CONST_FILEGENERATED = "FILEGENERATED";
            internal const string CONST_FILEEXPORT = "FILEEXPORT";
            internal const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";
            internal const string CONST_TRI_STATE = "TRI-STATE";
            private const string CONST_DELETE = "DELETE";
            private const string CONST_SEQUENCE_NO = "MESSAGE_FILE_GENERATION_SEQUENCE_NO";
            internal const string CONST_FREE_TEXT = "FREE TEXT";
        internal const string CONST_FIXED_LENGTH = "FIXED LENGTH";

            /// <summary>
            /// Passed by ref to Initialize_INTMAP_Settings for every product code, so after
            /// Get_INTMAP_Settings it holds whatever the mapping object left in it for the last
            /// code processed.
            /// </summary>
            private DataTable dtTags_Info = null;
            private INTMAP_Settings oIntMap_Settings = null;
            /// <summary>
            /// Also passed by ref for every product code; doFileGeneration replaces it with a new
            /// empty list before loading, while Get_INTMAP_Settings works on whatever list is
            /// already here.
            /// </summary>
            private List<INTMAP_Settings> oLstIntMap_Settings = null;
            /// <summary>
            /// Loaded from the database once per doFileGeneration run, before any product code is
            /// processed.
            /// </summary>
            private List<Interface_Price_Provider_Details> oLstPrice_Provider_Details = null;
            /// <summary>
            /// Get_INTMAP_Settings adopts a caller's parameters only when this is null, while
            /// doFileGeneration and InsertUpdateBrarariaHighAck overwrite it each call.
            /// doFileGeneration also writes a single product code into its Product_Code while
            /// looping.
            /// </summary>
            private InterfaceParams oInterfaceParams = null;
            /// <summary>
            /// Passed as the interface name to GenerateDocument and to the heartbeat status and
            /// time-difference calls; the code shown never assigns it.
            /// </summary>
            string oInterface_Name = String.Empty;
            /// <summary>
            /// FileGenService sets this to CommonMethod.INTERNAL just before ExportFile when the
            /// deal's price-provider identifier is internal.
            /// </summary>
            string TargetFileName = String.Empty;
            string TargetExportFileDir = String.Empty;
            string TargetFileContent = String.Empty;
            string CommonLogFile = String.Empty;
            string Deal_Entity_ID = String.Empty;
            string STP_Deal_No = String.Empty;
            string STP_Source_System = String.Empty;
            string Option_ID = String.Empty;
            string Leg_Deal_No = String.Empty;
            string OrderID = String.Empty;
            string QuoteRequestId = string.Empty;
            string Note_Deal_ID = string.Empty;
            string DealFixingDate = string.Empty;
            string rh_ID = string.Empty;
            string UniqueMessageRef_ID = string.Empty;
            string InterfaceSequenceNumber = string.Empty;
            string PP_Interface_Identifier = string.Empty;
            int SCTRSC_RetryCount = -1;
            string SCTRSC_Retry_Exceeded = "N";
            List<string> LstUdfTypes = null;

            /// <summary>
            /// Replaced with a new empty table at the start of each doFileGeneration product loop
            /// setup.
            /// </summary>
            DataTable CcyRoundingValues=null;

            DataSet FunctionDtSet = null;
            DataSet SpDataSet = null;
            DataSet ViewDtSet = null;

            CustomFunctionInputParameterDTO customFunctionInputParameterDTO = new CustomFunctionInputParameterDTO();

            FinIQSTPProcessorResponse finIQSTPProcessorResponse = new FinIQSTPProcessorResponse();

        #endregion --Private variables

        #region -------------Constructor--------------------------
            public PelroRio_Interface_Driver()
            {
                // Default construction builds its own logger under the "STP" and "SYSTEM" names;
                // any failure is wrapped in PelroRioServiceException so callers see one exception
                // type.
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                try
                {
                    oLogger = oSTPLogger.GetDefaultLogger("STP","SYSTEM");

                }
                catch (Exception oEx)
                {
                    throw new PelroRioServiceException(oEx);
                }
                finally
                {
                    oSTPLogger = null;
                }

            }

            /// <summary>
            /// Uses the caller's logger as is; methods that build their own logger will later
            /// replace it.
            /// </summary>
            public PelroRio_Interface_Driver(Logger logger)
            {
                try
                {
                    oLogger = logger;
                }
                catch (Exception oEx)
                {
                    throw new PelroRioServiceException(oEx);
                }
            }
        #endregion -----------End constructor

        #region ------------------Private methods----------------------
            /// <summary>
            /// Initialize the Logger object instance
            /// </summary>
            /// <param name="SystemName"></param>
            /// <param name="LoginID"></param>
            /// <returns></returns>
            internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
            {
                // Builds a logger from the LOG section of the INI file; if any step throws, a
                // fallback logger with fixed DEBUG level and INTERNAL format is returned instead,
                // so only a failure inside the fallback itself reaches the caller.
                Logger oLogger = null;
                try
                {
                    // Path.GetDirectoryName keeps only the folder of the configured
                    // ServiceLogPath, so a value naming a file such as "logs\service.log" yields
                    // "logs".
                    oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control is enabled only for the exact strings "YES" or "Y"; the
                    // comparison is case-sensitive and the default is "NO", so "yes" leaves it
                    // off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // Convert.ToInt32 throws on a non-numeric size, which sends control to the
                        // catch block and the fallback logger.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception ex)
                {
                    // Same log folder as above, but level and format are fixed so a bad LogLevel
                    // or WriteLogFileFormat value cannot fail here again.
                    oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        int maxSizeKb;
                        // TryParse keeps the fallback path from throwing: a value such as "abc"
                        // gives 1024 KB, while "2048" gives 2048 KB.
                        oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                    }
                    return oLogger;
                }
            }

            public List<INTMAP_Settings> Get_INTMAP_Settings(InterfaceParams I_InterfaceParams)
            {
                // Loads the interface mapping settings for every product code in the request and
                // returns them as a list, never as null.
                List<string> lstTags_Name = new List<string>();
                string strEntityId = string.Empty;
                CommonMethod oComMethod = new CommonMethod();
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                InterfaceTemplateEventMapping oTemplateEventMapping = null;
                Common.PelroRioApp_NotificationService PelroRioApp_NotificationService = new Common.PelroRioApp_NotificationService();
                try
                {
                    // Only the first parameters seen by this instance are kept; later calls leave
                    // the stored ones in place, so the mapping object below may be built from an
                    // earlier request while the loop uses the current one.
                    if (oInterfaceParams == null)
                    {
                        oInterfaceParams = I_InterfaceParams;
                    }
                    
                    // For event-driven requests no logger is created here, so oLogger must already
                    // be set, because the next line logs through it.
                    if (oLogger == null && (I_InterfaceParams.Interface_Method.ToUpper()) != CommonMethod.FGM_EVENT_DRIVEN)
                    {
                        oLogger = oSTPLogger.GetDefaultLogger(I_InterfaceParams.InterfaceType.Trim(), I_InterfaceParams.App_UID.Trim());
                    }
                    oLogger.WriteMethodBeginDebugSymbol();
                    oTemplateEventMapping = new InterfaceTemplateEventMapping(oLogger, oConfig_Data, oInterfaceParams);

                    // Product codes arrive colon-separated, so "EQ:FX" becomes "EQ" and "FX" and
                    // the loop below runs once for each.
                    List<string> strProdCodeArray = I_InterfaceParams.Product_Code.Split(':').ToList();
                    // A trimmed flag of exactly "Y" or "Yes" selects the comma-separated list of
                    // mapped entity IDs; any other value, or a null or blank flag, uses only the
                    // home entity ID.
                    if (!(string.IsNullOrWhiteSpace(I_InterfaceParams.IsAllEntityFlag)))
                    {
                        if (I_InterfaceParams.IsAllEntityFlag.Trim() == "Y" || I_InterfaceParams.IsAllEntityFlag.Trim() == "Yes")
                        {
                            strEntityId = I_InterfaceParams.CSVMappedEntityIDs;
                        }
                        else
                        {
                            strEntityId = Convert.ToString(I_InterfaceParams.Home_Entity_ID);
                        }
                    }
                    else
                    {
                        strEntityId = Convert.ToString(I_InterfaceParams.Home_Entity_ID);
                    }
                    foreach (string strProdCode in strProdCodeArray)
                    {
                        // Both the settings list and the tag table are passed by ref, so each
                        // product code's call works on the same shared instance fields.
                        oTemplateEventMapping.Initialize_INTMAP_Settings(strEntityId, strProdCode, I_InterfaceParams.Template_Code, I_InterfaceParams.Event_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.UCPTemplateRef, ref oLstIntMap_Settings, ref dtTags_Info);
                    }
                    // An absent list is turned into an empty one so callers can test Count without
                    // a null check.
                    if (oLstIntMap_Settings != null)
                    {
                        return oLstIntMap_Settings;
                    }
                    else
                    {
                        return new List<INTMAP_Settings>();
                    }
                }
                catch (Exception ex)
                {
                    // The failure is e-mailed for the home entity and logged before being
                    // rethrown; the finally block still writes the method-end symbol.
                    PelroRioApp_NotificationService.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "Error while reading INTMAP configuration " + ex.ToString(), "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderID, false, "");
                    oLogger.LogErrorMessage("Error while evaluating Get_INTMAP_Settings " + ex.ToString());
                    throw ex;
                }
                finally
                {
                    oSTPLogger = null;                    
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }

            public Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams)
            {
                try
                {
                    ConfigData configData;
             
                    // The config reader is given the current logger, so oLogger should be set
                    // before this is called.
                    configData = new ConfigData(oLogger);

                    Config_Data cData=new Config_Data();
            
                    // The result of the config reader replaces the freshly built Config_Data and
                    // is returned unchanged; errors are logged and rethrown.
                    return cData = configData.Get_Config_Data(I_InterfaceParams);

                }
                catch (Exception ex)
                {
                    oLogger.LogErrorMessage("Error while reading config :" + ex.ToString());
                    throw ex;
                }
                finally
                {
                }
            }

            private void Update_HeartBeat_Status(string InterfaceName)
            {
                DB_Common_Function oCommon_DB_Function=null;
                try
                {
                    // Only acts when the loaded config's interface method is the heartbeat method;
                    // for any other method the call does nothing.
                    if (oConfig_Data.CONFIG_INTERFACE_METHOD.ToUpper() == CommonMethod.FGM_HEART_BEAT)
                    {
                        oCommon_DB_Function = new DB_Common_Function(oLogger);

                        // The status row is keyed by interface name and the requesting user ID; a
                        // false return only produces a debug entry.
                        if (oCommon_DB_Function.DB_Update_Heart_Beat_Status(InterfaceName, oInterfaceParams.App_UID))
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Heart beat staus updated at " + DateTime.Now.ToString());
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Heart beat staus failed to update :  " + DateTime.Now.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed so the heartbeat loop in doFileGeneration
                    // keeps running after a failed update.
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error While updating heart beat status . " + ex.ToString());
                }
                finally
                {
                    if (oCommon_DB_Function != null) { oCommon_DB_Function = null; }
                }
            }

            public void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams)
            {
                DB_Common_Function oCommon_DB_Function = null;
                CommonMethod oComMethod = new CommonMethod();
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                try
                {
                    // Replaces the shared logger with a heartbeat logger for this call only; the
                    // finally block sets the field to null afterwards.
                    oLogger = oSTPLogger.GetDefaultLogger("HEART.BEAT", I_InterfaceParams.App_UID);
                    oCommon_DB_Function = new DB_Common_Function(oLogger);
                    // The key joins product codes and template with underscores, so Product_Code
                    // "EQ:FX" and Template_Code "T1" give "EQ_FX_T1".
                    oCommon_DB_Function.DB_Update_Heart_Beat_EXE((I_InterfaceParams.Product_Code.Replace(":", "_")) + "_" + I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID);
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                finally
                {
                    if (oCommon_DB_Function != null) { oCommon_DB_Function = null; }
                    if (oLogger != null) { oLogger = null; }
                    if (oComMethod != null) { oComMethod = null; }
                    oSTPLogger = null;
                }
            }

            public int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams)
            {
                DB_Common_Function oCommon_DB_Function = null;
                CommonMethod oComMethod = new CommonMethod();
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                try
                {
                    oLogger = oSTPLogger.GetDefaultLogger("HEART.BEAT", I_InterfaceParams.App_UID);
                    oCommon_DB_Function = new DB_Common_Function(oLogger);
                    // Uses the same underscore key as Update_HeartBeat_Caller_Status, so "EQ:FX"
                    // with "T1" reads the status stored under "EQ_FX_T1".
                    return oCommon_DB_Function.DB_Get_Heart_Beat_Status((I_InterfaceParams.Product_Code.Replace(":", "_")) + "_" + I_InterfaceParams.Template_Code);
                }
                catch (Exception ex)
                {
                    oLogger.LogErrorMessage("Error while Get_HeartBeat_SRV_Status : " + ex.ToString());
                    throw new PelroRioServiceException(ex);
                }
                finally
                {
                    if (oCommon_DB_Function != null) { oCommon_DB_Function = null; }
                    // Leaves the instance without a logger, so any later method that logs through
                    // oLogger needs one assigned first.
                    if (oLogger != null) { oLogger = null; }
                    if (oComMethod != null) { oComMethod = null; }
                    oSTPLogger = null;
                }
            }


            /// <summary>
            /// Records a high acknowledgement received from Brararia for ApplicationMessageID. Config
            /// and mapping settings are loaded the same way as in doFileGeneration, and only the
            /// first mapping setting configures the exporter.
            /// </summary>
            public bool InsertUpdateBrarariaHighAck(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS, String xmlstring, String ApplicationMessageID)
            {
                CommonMethod oComMethod = new CommonMethod();
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                string strTemplate_UCP_Ref = string.Empty;
                try
                {
                    oInterfaceParams = I_InterfaceParams;
                    if (!string.IsNullOrWhiteSpace(oInterfaceParams.UCPTemplateRef))
                    {
                        strTemplate_UCP_Ref = oInterfaceParams.Template_Code + "_" + oInterfaceParams.UCPTemplateRef;
                    }
                    else
                    {
                        strTemplate_UCP_Ref = oInterfaceParams.Template_Code;
                    }
                    // Each acknowledgement gets an event-driven export logger named from the
                    // request's product, interface type, template and user.
                    oLogger = oSTPLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code,I_InterfaceParams.App_UID, "", I_InterfaceParams.Interface_Method.ToString(),"","N", "EXP");
                    oLogger.LogInformationMessage(String.Format("High ack response Received for MessageID {0}.", ApplicationMessageID));
                    oLogger.LogInformationMessage(String.Format("Response msg XML for MessageID {0} : {1}", ApplicationMessageID, xmlstring));
                    // Resets the shared per-run fields before the config and mappings for this
                    // acknowledgement are loaded.
                    Init_CommonVariable();
                    // When the caller sends no mapped entity list, it is filled from the login's
                    // entity manager so mapping lookups can use it.
                    if (I_InterfaceParams.CSVMappedEntityIDs == null || I_InterfaceParams.CSVMappedEntityIDs.ToString() == "")
                    {
                        PelroRio_Login_Entity_Manager oBusinessEntity = new PelroRio_Login_Entity_Manager(I_InterfaceParams.App_UID);
                        I_InterfaceParams.CSVMappedEntityIDs = oBusinessEntity.CSVMappedEntityIDs;
                    }

                    // Event-driven requests always reload config and mappings; other methods reuse
                    // the caller's, where ToList gives a new list holding the same setting
                    // objects.
                    if (I_InterfaceParams.Interface_Method.ToUpper() == CommonMethod.FGM_EVENT_DRIVEN)
                    {
                        //Get_INTMAP_Settings
                        oConfig_Data = Get_Config_Data(I_InterfaceParams);
                        oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                    }
                    else
                    {
                        oLstIntMap_Settings = I_INTMAP_SETTINGS == null ? null : I_INTMAP_SETTINGS.ToList();
                        oConfig_Data = I_ConfigData;
                    }

                    // A config without an interface method is treated as not loaded and is read
                    // again; oConfig_Data itself must not be null here.
                    if (oConfig_Data.CONFIG_INTERFACE_METHOD == null)
                    {
                        oConfig_Data = new Config_Data();
                        oConfig_Data = Get_Config_Data(I_InterfaceParams);
                    }

                    // A missing or empty mapping list is loaded from the database so the indexer
                    // below has something to read.
                    if (oLstIntMap_Settings == null || oLstIntMap_Settings.Count == 0)
                    {
                        oLstIntMap_Settings = new List<INTMAP_Settings>();
                        oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                    }

                    oLogger.LogInformationMessage(" Init BrarariaExport ");
                    // Only the first mapping setting configures the exporter; if no setting
                    // exists, indexing an empty list throws ArgumentOutOfRangeException, which is
                    // logged and rethrown.
                    BrarariaExport SolExp = new BrarariaExport(oLogger, oInterfaceParams.UseCutOffTime, oInterfaceParams.BusinessDate, oLstIntMap_Settings[0], I_InterfaceParams.Interval);
                    oLogger.LogInformationMessage(" Init InsertUpdateBrarariaHighAck ");
                    return SolExp.InsertUpdateBrarariaHighAck(I_InterfaceParams.Template_Code, I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType,  xmlstring, ApplicationMessageID);
                }
                catch (Exception ex)
                {
                    oLogger.LogErrorMessage(String.Format(" Error -> InsertUpdateBrarariaHighAck for MessageID : {0} : {1} ", ApplicationMessageID, ex.ToString()));
                    throw ex;
                }
                finally
                {
                    if (oComMethod != null) { oComMethod = null; }
                    oSTPLogger = null;
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }

            #endregion

            public void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
            {
                string strEventDrivenTemplate = string.Empty;
                CommonMethod oComMethod = new CommonMethod();
                DB_Common_Function oCommon_DB_Function = null;
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                try
                {
                    // Cleared so every run builds its own logger below instead of reusing one left
                    // by an earlier call.
                    oLogger = null;
                    //PDF-5209 : Incorrect STP logs writing for DAILY log setting
                   
                      
                        if (I_InterfaceParams != null)
                        {
                            //PDF-4316 : Sub Interface logging issue. LoginId and InvocationId is getting passed to one file only .should create one file per run. 
                            if (I_InterfaceParams.Interface_Method != null && I_InterfaceParams.Interface_Method.ToUpper() == CommonMethod.FGM_EVENT_DRIVEN)
                            {
                                
                                // For event-driven runs the first deal number goes into the logger
                                // name; with no deals an empty string is used.
                                if (I_InterfaceParams.Deal_No.Count > 0)
                                {
                                    strEventDrivenTemplate = I_InterfaceParams.Deal_No[0];
                                }
                                else
                                {
                                    strEventDrivenTemplate = "";
                                }
                                oLogger = oSTPLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, strEventDrivenTemplate, I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                                oLogger.LogInformationMessage(" Deal nos received for file generation. " + oComMethod.SoapMessageLog(I_InterfaceParams, typeof(InterfaceParams)));
                            }
                            else
                            {
                                // Non-event runs pass an empty name part, as
                                // strEventDrivenTemplate is still empty here.
                                oLogger = oSTPLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, strEventDrivenTemplate, I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                                oLogger.LogInformationMessage(" Deal nos received for file generation. " + oComMethod.SoapMessageLog(I_InterfaceParams, typeof(InterfaceParams)));
                            }
                        }                        
                            // An EventBasedInterfaceYN of "Y" or "YES", in any case, routes
                            // through the price-provider identifier lookup; any other value or a
                            // blank one goes straight to doFileGeneration.
                            if (I_InterfaceParams != null && !string.IsNullOrWhiteSpace(I_InterfaceParams.EventBasedInterfaceYN))
                            {
                                if (I_InterfaceParams.EventBasedInterfaceYN.ToUpper() == "Y" || I_InterfaceParams.EventBasedInterfaceYN.ToUpper() == "YES")
                                {
                                    List<string> lstParams = I_InterfaceParams.Deal_No;
                                    oCommon_DB_Function = new DB_Common_Function(oLogger);
                                    // Looks up the first deal number; the third column holds the
                                    // identifier and the fourth the deal number that replaces the
                                    // whole Deal_No list. An empty result throws at Rows[0] and
                                    // ends in the catch below.
                                    DataTable dtPPInterface = oCommon_DB_Function.DB_Get_PP_Interface_identifier(lstParams[0]);
                                    // This local hides the field of the same name, so the instance
                                    // field keeps its earlier value.
                                    var PP_Interface_Identifier = Convert.ToString(dtPPInterface.Rows[0][2]);
                                    List<string> lstDealNo = new List<string>();
                                    lstDealNo.Add(Convert.ToString(dtPPInterface.Rows[0][3]));
                                    I_InterfaceParams.Deal_No = lstDealNo;
                                    // An internal identifier, compared case-insensitively, goes
                                    // straight to ExportFile, so doFileGeneration and its config
                                    // and mapping loading do not run on this path.
                                    if (PP_Interface_Identifier.ToUpper() == CommonMethod.INTERNAL)
                                    {
                                        TargetFileName = CommonMethod.INTERNAL;
                                        ExportFile();
                                    }
                                    else
                                    {
                                        doFileGeneration(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
                                    }
                                }
                                else
                                {
                                    doFileGeneration(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
                                }
                            }
                            else
                            {
                                doFileGeneration(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
                            }
                    // Any failure is logged and swallowed, so callers of FileGenService see a
                    // normal return whether or not generation succeeded.
                    return;
                }
                catch (Exception ex)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.ToString());
                    // The innermost exception message is logged separately, as it is often shorter
                    // than the full wrapped trace.
                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while " + ex.GetBaseException().Message);
                    }
                    return;
                }
                finally
                {
                    if (oCommon_DB_Function != null) { oCommon_DB_Function = null; }
                    if (oComMethod != null) { oComMethod = null; }
                    oSTPLogger = null;
                }
            }

            //PDF-5209 : Incorrect STP logs writing for DAILY log setting
            internal void doFileGeneration(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS)
            {
                CommonMethod oComMethod = null;
                DB_Common_Function oCommon_DB_Function = null;
                FinIQSTPLogger oSTPLogger = new FinIQSTPLogger();
                try
                {
                    // Clears per-run shared fields before this run fills them again.
                    Init_CommonVariable();
                    oInterfaceParams = I_InterfaceParams;
                    oComMethod = new CommonMethod();

                    // Missing entity IDs are looked up from the login so Get_INTMAP_Settings can
                    // use them when the all-entity flag is set.
                    if(string.IsNullOrWhiteSpace(I_InterfaceParams.CSVMappedEntityIDs))
                    {
                        I_InterfaceParams.CSVMappedEntityIDs=oComMethod.GetCSVMappedEntityByLoginId(I_InterfaceParams.App_UID,oLogger);
                    }

                    oLstIntMap_Settings = new List<INTMAP_Settings>();
                    // With a blank interface method neither branch runs, so oConfig_Data keeps
                    // whatever an earlier call left and must not be null for the next check.
                    if (!string.IsNullOrWhiteSpace(I_InterfaceParams.Interface_Method))
                    {
                        if (I_InterfaceParams.Interface_Method.ToUpper() == CommonMethod.FGM_EVENT_DRIVEN)
                        {
                            //Get_INTMAP_Settings
                            oConfig_Data = Get_Config_Data(I_InterfaceParams);
                            oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                        }
                        else
                        {
                            // Here the mappings load before the caller's config is stored, so the
                            // mapping object is built with the config this instance held
                            // beforehand.
                            oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                            oConfig_Data = I_ConfigData;
                        }
                    }

                    // A config whose interface method is null is treated as not loaded and is read
                    // from the database.
                    if (oConfig_Data.CONFIG_INTERFACE_METHOD == null)
                    {
                        oConfig_Data = new Config_Data();
                        oConfig_Data = Get_Config_Data(I_InterfaceParams);
                    }

                    if (oLstIntMap_Settings == null || oLstIntMap_Settings.Count == 0)
                    {
                        oLstIntMap_Settings = new List<INTMAP_Settings>();
                        oLstIntMap_Settings = Get_INTMAP_Settings(I_InterfaceParams);
                    }

                    // A single database helper is created per run and reused for the heartbeat
                    // time check below.
                    oCommon_DB_Function = new DB_Common_Function(oLogger);
                    oLstPrice_Provider_Details = new List<Interface_Price_Provider_Details>();
                    oLstPrice_Provider_Details = oCommon_DB_Function.DB_GetPriceProviderDetailsFromDb();
                    //PDF-5209 : Incorrect STP logs writing for DAILY log setting
                    if (oLogger == null && (I_InterfaceParams.Interface_Method.ToUpper()) != CommonMethod.FGM_EVENT_DRIVEN)
                    {
                        oLogger = oSTPLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, "", I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                    }
                    //PDF-5592: Added LimitMoving Event instantly write msg file  only.
                    oConfig_Data.CONFIG_Interface_Export_Event_Based_Message = "Y";
                    // Since the flag was set to "Y" on the line before, event-driven requests
                    // always pass this check and continue to generation.
                    if (I_InterfaceParams.Interface_Method.ToUpper() == CommonMethod.FGM_EVENT_DRIVEN)
                    {
                        if (string.IsNullOrWhiteSpace(oConfig_Data.CONFIG_Interface_Export_Event_Based_Message))
                        {
                            oLogger.LogWarningMessage("Interface_Export_Event_Based_Message is not defined in system.");
                        }
                        if (oConfig_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() == "N")
                        {
                            oLogger.LogInformationMessage(" Event driven filegen config value : " + oConfig_Data.CONFIG_Interface_Export_Event_Based_Message.ToUpper() + " . Skip the request!!!!");
                            return;
                        }
                    }


                    // Defaults the document generation type to "N" when the request leaves it
                    // blank.
                    if (string.IsNullOrWhiteSpace(oInterfaceParams.Documnet_Generation_Type))
                    {
                        oInterfaceParams.Documnet_Generation_Type = "N";
                    }

                    CcyRoundingValues=new DataTable();

                    // Heartbeat mode repeats generation for all product codes until the caller
                    // binary stops reporting; any other method processes each product code once.
                    if (I_InterfaceParams.Interface_Method.ToUpper() == "HEART_BEAT")
                    {
                        string[] strHeartBeatProdCodes = I_InterfaceParams.Product_Code.Split(':');
                        // Each pass updates the heartbeat row, generates every product, then
                        // either breaks or sleeps for the configured interval.
                        while (true)
                        {
                            // Update the heart update status for Intial Interface started Now
                            Update_HeartBeat_Status(oInterface_Name);

                            //PDF-5245 : Service will create one loger
                            foreach (string strProdCode in strHeartBeatProdCodes)
                            {
                                try
                                {
                                    // The split array was built before the loop, so overwriting
                                    // Product_Code with one code does not change which codes are
                                    // visited.
                                    oInterfaceParams.Product_Code = strProdCode;
                                    //PDF-5209 : Incorrect STP logs writing for DAILY log setting
                                    if (oLogger == null && (I_InterfaceParams.Interface_Method.ToUpper()) != CommonMethod.FGM_EVENT_DRIVEN)
                                    {
                                        oLogger = oSTPLogger.GetEventDrivenLogger(strProdCode, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, "", I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                                    }

                                    // Errors for one product are caught and logged so the
                                    // remaining product codes and the heartbeat updates still run.
                                    GenerateDocument(oInterface_Name);
                                }
                                catch (Exception ex_sub)
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while product code : " + strProdCode + " error - " + ex_sub.ToString());
                                }
                                finally
                                {
                                    // Update the heart beat status for every Product the Host is executed
                                    Update_HeartBeat_Status(oInterface_Name);
                                }
                            }

                            // Stops when the caller's silence exceeds the configured interval:
                            // with an interval of "120", a difference of 150 seconds breaks the
                            // loop while 90 seconds leads to a sleep and another pass. A
                            // non-numeric interval throws and ends in the outer catch.
                            if (oCommon_DB_Function.DB_Get_Binary_Service_Time_Diff(oInterface_Name) > Convert.ToInt32(oConfig_Data.CONFIG_HEART_BEAT_EXE_INTERVAL))
                            {
                                // The difference is queried again for this message, so the logged
                                // figure can differ slightly from the one just compared.
                                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Caller binary not responding from last " + oCommon_DB_Function.DB_Get_Binary_Service_Time_Diff(oInterface_Name) + " seconds.");
                                break;
                            }
                            else
                            {
                                // Interval is in seconds, so a value of "30" pauses the thread for
                                // 30000 milliseconds before the next pass.
                                System.Threading.Thread.Sleep((Convert.ToInt32(oInterfaceParams.Interval)) * 1000);
                            }
                        }
                    }
                    else
                    {
                        // The product list is split once before the loop, and a failure in one
                        // product is logged without stopping the others.
                        foreach (string strProdCode in I_InterfaceParams.Product_Code.Split(':'))
                        {
                            try
                            {
                                oInterfaceParams.Product_Code = strProdCode;
                                //PDF-5209 : Incorrect STP logs writing for DAILY log setting
                                if (oLogger == null && (I_InterfaceParams.Interface_Method.ToUpper()) != CommonMethod.FGM_EVENT_DRIVEN)
                                {
                                    oLogger = oSTPLogger.GetEventDrivenLogger(strProdCode, I_InterfaceParams.InterfaceType, I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, "", I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");
                                }

                                GenerateDocument(oInterface_Name);
                            }
                            catch (Exception ex_sub)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while product code : " + strProdCode + " error - " + ex_sub.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors outside the per-product handling are logged and not rethrown, so
                    // FileGenService returns normally.
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while doFileGeneration " + ex.ToString());
                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while doFileGeneration " + ex.GetBaseException().Message);
                    }
                }
            }

            public string Get_Business_Date(long entity_Id)
            {
                string Business_Date = string.Empty;

                try
                {
                    // The timezone library fills the date through the ref parameter for the given
                    // entity; its string is returned as is and any exception is rethrown.
                    PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(entity_Id,ref Business_Date);
                    return Business_Date;
                }
                catch (Exception ex)
                {
                    Business_Date = "";
                    throw ex;
                }
            }

    }//Class end
}//namespace end
