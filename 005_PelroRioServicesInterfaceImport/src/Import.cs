/*
 * Pulls one message from an IBM MQ import queue, hands it to the processor chosen by the request's
 * template code, then archives the raw message to a file. ImportInterfaceFile picks a logger,
 * reads the interface mapping settings, turns the first settings row into MQ properties, applies
 * the entity's connection pool and receive timeout settings, and calls GetMqMessage. The oLogger
 * field is set at the start of ImportInterfaceFile and used by GetMqMessage, so that method must
 * run only after it. The result carries the queue depth read after the pull, or is null when no
 * message arrived.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;
using PelroRio.NDLib.MQService;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.InterfaceImport.DatabaseHelper;
using PelroRio.Services.InterfaceImport.DataContract;
using System.Text;

namespace PelroRio.Services.InterfaceImport
{
    /// <summary>
    /// 
    /// </summary>
    public class Import:IImport
    {
        /// <summary>
        /// Public and static, so every Import instance shares one value and any code can set it. It
        /// supplies the trade id part of the archive file name, and an empty value leaves that part
        /// blank.
        /// </summary>
        public static string dealno = "";
        /// <summary>
        /// Assigned at the start of each ImportInterfaceFile call and read afterwards by
        /// GetMqMessage and the finally block.
        /// </summary>
        public Logger oLogger;
        #region interface function

        #region "Interface Implementation"
        /// <summary>
        /// 
        /// </summary>
        /// <param name="RequestPrameter"></param>
        /// <returns></returns>
        ResponseParameters IImport.ImportInterfaceFile(RequestParameters RequestPrameter)
        {
            #region Variables
            List<INTMAP_Settings> oSettingData = null;
            
            IIBMQProperties oIIBMQProperties = null;
            string mqMessage = string.Empty;
            ResponseParameters oResponseParameters = null;
            
            string useMqConfiguration=string.Empty;
            #endregion
            try
            {
                #region Initialization of Internal log
                // The template code is upper-cased and trimmed before each comparison, and the
                // match decides the logger's system name. KPLUS_IMPORT stays as it is, NEW_TRADE
                // becomes MUREX_NEW_TRADE_IMPORT, and SOLAR_DEAL_MANAGER becomes
                // DMHSOLAR_DEAL_MANAGER_IMPORT. Anything else, for example ' em ', becomes
                // SIBS_EM_IMPORT.
                if (RequestPrameter.TemplateCode.ToUpper().Trim() == "KPLUS_IMPORT")
                {
                    oLogger = GlobalInternalStaticMethods.InitializeLogger("KPLUS_IMPORT", RequestPrameter.LoginId);
                }
                else if (RequestPrameter.TemplateCode.ToUpper().Trim() == "NEW_TRADE")
                {
                    oLogger = GlobalInternalStaticMethods.InitializeLogger("MUREX_" + RequestPrameter.TemplateCode.ToUpper().Trim() + "_IMPORT", RequestPrameter.LoginId);
                }
                else if (RequestPrameter.TemplateCode.ToUpper().Trim() == "SOLAR_DEAL_MANAGER")
                {
                    //Dealmaneger response messages 
                    oLogger = GlobalInternalStaticMethods.InitializeLogger("DMH" + RequestPrameter.TemplateCode.ToUpper().Trim() + "_IMPORT", RequestPrameter.LoginId);
                }
                else
                {
                    oLogger = GlobalInternalStaticMethods.InitializeLogger("SIBS_" + RequestPrameter.TemplateCode.ToUpper().Trim() + "_IMPORT", RequestPrameter.LoginId);
                }
                oLogger.WriteMethodBeginDebugSymbol();
                #endregion

                #region Logger
                oLogger.LogInformationMessage(" ===============================================================================================================");
                oLogger.LogInformationMessage(" Interface Import Paramters");
                oLogger.LogInformationMessage(" LoginId         :" + RequestPrameter.LoginId);
                oLogger.LogInformationMessage(" EntityId        :" + Convert.ToString(RequestPrameter.EntityId));
                oLogger.LogInformationMessage(" CSVMappedEntity :" + RequestPrameter.CSVMappedEntity);
                oLogger.LogInformationMessage(" Product_Code    :" + RequestPrameter.ProductCode);
                oLogger.LogInformationMessage(" BusinessDate    :" + RequestPrameter.BusinessDate);
                oLogger.LogInformationMessage(" TemplateCode    :" + RequestPrameter.TemplateCode);
                oLogger.LogInformationMessage(" EvenCode        :" + RequestPrameter.EvenCode);
                oLogger.LogInformationMessage(" Product_Code    :" + RequestPrameter.ProductCode);
                oLogger.LogInformationMessage(" UCP Template Code     :" + RequestPrameter.UCPTemplateCode);
                #endregion
                
                #region Get Intmap Setting
                oLogger.LogInformationMessage(" Reading Intmap setting started");
                IntMapSetttings oIrintmap = new IntMapSetttings(oLogger);
                // Only the first row of the returned list is used below, for the MQ settings and
                // the archive location. An empty list makes the indexing in
                // AssignMQWebSphereParamters throw, and the outer catch wraps that error.
                oSettingData = oIrintmap.ReadIntMapSetting(RequestPrameter);
                oLogger.LogInformationMessage(" Reading Intmap setting completed");
                #endregion

                #region Parse Intmap setting to MQ object
                oLogger.LogInformationMessage(" Start AssignMQWebSphereParamters");
                oIIBMQProperties = AssignMQWebSphereParamters(oSettingData);
                oLogger.LogInformationMessage(" End AssignMQWebSphereParamters ");

                oLogger.LogInformationMessage(" ServerIP : " + oIIBMQProperties.ServerIP);
                oLogger.LogInformationMessage(" ServerPortNumber : " + oIIBMQProperties.ServerPortNumber);
                oLogger.LogInformationMessage(" ReceiverQueueManagerName : " + oIIBMQProperties.ReceiverQueueManagerName);
                oLogger.LogInformationMessage(" ReceiverQueueChannelName : " + oIIBMQProperties.ReceiverQueueChannelName);
                oLogger.LogInformationMessage(" ReceiverQueueName : " + oIIBMQProperties.ReceiverQueueName);
                #endregion 
                
                oLogger.LogInformationMessage(" Start :  Reading Message from MQ");

                // A blank or missing value means no pool. YES or Y, in any case and with
                // surrounding spaces, turns the pool on, and every other value turns it off.
                useMqConfiguration = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_MQ_Static_Connection_Pool", Convert.ToInt64(RequestPrameter.EntityId), ""));
                if (string.IsNullOrWhiteSpace(useMqConfiguration))
                {
                    oIIBMQProperties.UseMQConnectionPool = false;
                    oLogger.LogInformationMessage(" Config_USE_MQ_Static_Connection_Pool :  NO ");
                }
                else if (useMqConfiguration.ToUpper().Trim() == "YES" || useMqConfiguration.ToUpper().Trim() == "Y")
                {
                    oIIBMQProperties.UseMQConnectionPool = true;
                    oLogger.LogInformationMessage(" Config_USE_MQ_Static_Connection_Pool :  YES ");
                }
                else
                {
                    oIIBMQProperties.UseMQConnectionPool = false;

                    oLogger.LogInformationMessage(" Config_USE_MQ_Static_Connection_Pool :  NO ");
                }
                string configtimeout = string.Empty;

                configtimeout = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Import_Receive_Time_Out_In_Seconds", Convert.ToInt64(RequestPrameter.EntityId), ""));
                // Falls back to 60 only when the value is null or empty. Otherwise Convert.ToInt32
                // below must be able to parse it, or the outer catch wraps the error.
                if (string.IsNullOrEmpty(configtimeout) && string.IsNullOrWhiteSpace(configtimeout))
                {
                    configtimeout = "60";
                    oLogger.LogInformationMessage(" Import_Receive_Time_Out_In_Seconds : " + configtimeout);

                }
                else
                {
                    oLogger.LogInformationMessage(" Import_Receive_Time_Out_In_Seconds : " + configtimeout);
                }
                // Replaces the 5000 set in AssignMQWebSphereParamters with the configured value,
                // for example 60 when nothing is configured.
                oIIBMQProperties.ReceiveTimeout = Convert.ToInt32(configtimeout);
                // CurrentDepth is read from this same properties object after the call returns.
                mqMessage = GetMqMessage(ref oIIBMQProperties);

                // An empty string covers both an empty queue and any MQ error handled in
                // GetMqMessage. Both paths end in the 'Queue is empty' log and a null result.
                if (mqMessage != "")
                {
                    oResponseParameters = new ResponseParameters();
                    oResponseParameters.CurrentQueueDepth = oIIBMQProperties.CurrentDepth;

                    oLogger.LogInformationMessage(" MQ Import Message : " + mqMessage);
                    oLogger.LogInformationMessage(" End   :  Reading Message from MQ");

                    oLogger.LogInformationMessage(" Start MQ Auditing......");
                    // Uses the same four template code tests as the logger choice above, so a new
                    // template code needs both places changed. The processors take different
                    // inputs: K+ and Murex also get the MQ properties, Deal Manager gets the
                    // entity but no properties, and SIBS gets only the request's TemplateMode and
                    // login.
                    if (RequestPrameter.TemplateCode.ToUpper().Trim() == "KPLUS_IMPORT")
                    {
                        oLogger.LogDebugMessage(" Start : K+ Message Import");

                        //calling for KPLUS response processing for: success/failure
                        KPLUS kplusIntfSvcObj = new KPLUS(oLogger);
                        kplusIntfSvcObj.KPlusResponseAudit(mqMessage, RequestPrameter.LoginId, RequestPrameter.EntityId, oIIBMQProperties);

                        oLogger.LogDebugMessage(" End   : K+ Message Import");
                    }
                    else if (RequestPrameter.TemplateCode.ToUpper().Trim() == "NEW_TRADE")
                    {
                        oLogger.LogDebugMessage(" Start : Murex Message Import");

                        //calling for MUREX response processing
                        MUREX murexIntfSvcObj = new MUREX(oLogger);
                        murexIntfSvcObj.MurexResponseAudit(mqMessage, RequestPrameter.LoginId, RequestPrameter.EntityId, oIIBMQProperties);

                        oLogger.LogDebugMessage(" End   : Murex Message Import");
                    }
                    else if (RequestPrameter.TemplateCode.ToUpper().Trim() == "SOLAR_DEAL_MANAGER")
                    {
                        oLogger.LogDebugMessage(" Start : Solar Deal Manager Import");

                        //calling for Deal Manager response processing
                        DealManager dealmanagerIntfSvcObj = new DealManager(oLogger);
                        dealmanagerIntfSvcObj.DealManagerResponseAudit(mqMessage, RequestPrameter.LoginId, RequestPrameter.EntityId);

                        oLogger.LogDebugMessage(" End   : Solar Deal Manager Import");
                    }
                    else
                    {
                        oLogger.LogDebugMessage(" Start : Sibs Message Import");

                        //calling for SIBS response processing
                        SIBS sibsIntfSvcObj = new SIBS(oLogger);
                        // TemplateMode is passed in, but SIBS replaces it with a mode derived from
                        // the message before saving.
                        sibsIntfSvcObj.SibsResonseAudit(mqMessage, RequestPrameter.TemplateMode,RequestPrameter.LoginId);

                        oLogger.LogDebugMessage(" End   : Sibs Message Import");
                    }
                    oLogger.LogInformationMessage(" End MQ Auditing......");
                    
                                                
                    #region write response message to file in archive directory
                    oLogger.LogInformationMessage("Response message not written in file....**********....");
                    string filearchive = "";
                    //get archive filename
                    filearchive = oSettingData[0].Archive_Path + "\\" + GetArchieveFileName(dealno, oSettingData[0].Event_Code, oSettingData[0].Template_Code);

                        // A missing directory is only logged; the import still completes and the
                        // method returns normally.
                        if (System.IO.Directory.Exists(oSettingData[0].Archive_Path))
                        {
                            try
                            {

                                // A write failure is logged and not rethrown, so it does not fail
                                // the import; the existence check below then reports the outcome.
                                System.IO.File.WriteAllText(filearchive, mqMessage);
                            }
                            catch (Exception E)
                            {
                                oLogger.LogErrorMessage("Error while archive response message in file. " + E.ToString());
                            }

                            if (System.IO.File.Exists(filearchive))
                            {
                                oLogger.LogInformationMessage("Response message archived " + filearchive + " successfully in file.");
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Response message failed to archive in file.");
                                oLogger.LogInformationMessage("Response message : " + mqMessage);
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Response message failed to archive in file, check for directory existence Table : TELVODEX_Template_Document_Map and Column : FTDP_Field9 ");
                        }
                    
                    #endregion
                }
                else
                {
                    oLogger.LogInformationMessage(" Queue is empty ");
                }
                //Returns current queue size to caller object
                return oResponseParameters;
            }
            catch (Exception E)
            {
                // Logs only the stack trace here. The message goes into the wrapping exception,
                // which keeps the original as its inner exception.
                oLogger.LogErrorMessage(" Error while importing response message: " + E.StackTrace.ToString());
                throw new Exception("Error while ImportInterfaceFile : " + E.Message, E);
            }
            finally
            {
                useMqConfiguration = string.Empty;
                oIIBMQProperties = null;
                oLogger.LogInformationMessage(" ===============================================================================================================");
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Builds
        /// PELRORIO_IMPORT_&lt;tradeid&gt;_&lt;event_code&gt;_&lt;template_code&gt;_&lt;yyyyMMdd&gt;_&lt;HHmmssff&gt;.xml.
        /// For tradeid D1, event EV and template TP, this is PELRORIO_IMPORT_D1_EV_TP_ followed by
        /// the date, the time to hundredths of a second, and .xml. Two archives with the same codes
        /// in the same hundredth of a second get the same name, and WriteAllText overwrites the
        /// first.
        /// </summary>
        private string GetArchieveFileName(string tradeid, string event_code, string template_code)
        {
            string myarchivefile = "";
            myarchivefile = "PELRORIO_IMPORT_" + tradeid + "_" + event_code + "_" + template_code + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssff") + ".xml";
            return myarchivefile;

        }

        /// <summary>
        /// Any MQException becomes an empty string, which the caller treats as an empty queue; any
        /// other exception is wrapped and rethrown.
        /// </summary>
        private string GetMqMessage(ref IIBMQProperties oIIBMQProperties)
        {
            #region Varibale declaration
            IBMMQService oIBMMQService = null;
            #endregion
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oIBMMQService = new IBMMQService();
                return ((IIBMMQService)oIBMMQService).ASynchronousMessagePull(oIIBMQProperties);
            }
            catch (IBM.WMQ.MQException oMQException)
            {
                if (oMQException != null && oMQException.ReasonCode != 0)
                {
                    // Reason code 2033 is logged as no message available, other non-zero codes are
                    // logged with the full exception, and a zero code logs nothing. In all three
                    // cases the method returns an empty string.
                    if (oMQException.ReasonCode == 2033)
                    {
                        oLogger.LogInformationMessage("No message available on queue :" + oMQException.ReasonCode.ToString());
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Error while getting message from MQ :" + oMQException.ToString());
                    }
                }
                return "";
            }
            catch (Exception E)
            {
                throw new Exception("Error while getting message from MQ: " + E.Message, E);
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Copies the first settings row's MQ series settings into a new properties object: export
        /// values fill the sender side and import values fill the receiver side. Message format,
        /// type, character set, receive timeout and correlation settings are fixed constants, not
        /// read from settings.
        /// </summary>
        private IIBMQProperties AssignMQWebSphereParamters(List<INTMAP_Settings> oIntMapSettings)
        {
            #region Varibale declaration
            IIBMQProperties oIIBMQProperties = null;
            #endregion
            try
            {
                #region Object Initialization
                oIIBMQProperties = new IIBMQProperties();
                #endregion

                #region IBMMessage
                oIIBMQProperties.IBMMessageFormat = "MQSTR   ";
                oIIBMQProperties.IBMMessageType = IBMMessageType.DATAGRAM;
                oIIBMQProperties.IBMMessageCharacterSet = 1208;
                #endregion

                #region MQ Connection Details
                oIIBMQProperties.ServerIP = oIntMapSettings[0].PelroRio_MQSeries_Settings.ServerName;
                oIIBMQProperties.ServerPortNumber = oIntMapSettings[0].PelroRio_MQSeries_Settings.Export_Port_Number;
                oIIBMQProperties.SenderQueueManagerName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Export_Queue_Manager;
                oIIBMQProperties.SenderQueueChannelName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Export_Queue_Channel_Name;
                oIIBMQProperties.SenderQueueName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Export_Queue_Name;

                oIIBMQProperties.ReceiverQueueManagerName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Import_Queue_Manager;
                oIIBMQProperties.ReceiverQueueChannelName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Import_Queue_Channel_Name;
                oIIBMQProperties.ReceiverQueueName = oIntMapSettings[0].PelroRio_MQSeries_Settings.Import_Queue_Name;



                // ImportInterfaceFile overwrites this with the configured timeout before the pull.
                oIIBMQProperties.ReceiveTimeout = 5000;
                oIIBMQProperties.UseCorrelationMethod = true;
                // The same constant bytes are used on every call.
                oIIBMQProperties.MessageID = System.Text.Encoding.ASCII.GetBytes("132467890");
                oIIBMQProperties.CorrelationMethod = MQCorrelationMethod.CorrelationIDToCorrelationID;
                #endregion

                #region High Availability Setting
                oIIBMQProperties.MQFailOverServerIP = oIntMapSettings[0].PelroRio_MQSeries_Settings.FailOverServerIP;
                // High availability is on only when a failover server is set and ServerIP holds a
                // single entry. For example, 'hostA;hostB' splits into two parts and leaves it off
                // even when a failover server is set.
                if (!string.IsNullOrWhiteSpace(oIntMapSettings[0].PelroRio_MQSeries_Settings.FailOverServerIP) &&
                    oIIBMQProperties.ServerIP.Split(';').Length == 1)
                {
                    oIIBMQProperties.IsHighAvailability = true;
                }
                else
                {
                    oIIBMQProperties.IsHighAvailability = false;
                }
                #endregion 
                
                #region SSL Configuration
                //Set SSL certificate setting if IsSSL is true else ignore.
                if (oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration != null &&
                    oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsSSL)
                {
                    oIIBMQProperties.CertificateLableName = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CertificateLableName;
                    oIIBMQProperties.CipherSpec = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CipherSpec;
                    oIIBMQProperties.CipherSuite = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CipherSuite;
                    oIIBMQProperties.FipsRequired = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.FipsRequired;
                    oIIBMQProperties.IsSSL = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsSSL;
                    oIIBMQProperties.IsTransportClient = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsTransportClient;
                    oIIBMQProperties.SslKeyRepository = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SslKeyRepository;
                    oIIBMQProperties.SslPeerName = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SslPeerName;
                    oIIBMQProperties.UserKey = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.UserKey;
                    oIIBMQProperties.UserKeyValue = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.UserKeyValue;
                    oIIBMQProperties.SSLCertStorePath = oIntMapSettings[0].PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SSLCertStorePath;
                }
                #endregion

                return oIIBMQProperties;
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                // The return value is already taken when this runs, so the caller still receives
                // the object.
                oIIBMQProperties = null;
            }
        }
        #endregion

        #endregion
    }
}
