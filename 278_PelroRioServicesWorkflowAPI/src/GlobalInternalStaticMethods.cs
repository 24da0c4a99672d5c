/*
 * Static helpers that turn service messages into text for debug logs and set up the per-service
 * Logger and login entity manager. LogRequestMessage and LogResponseMessage both go through
 * LogMessage, which writes the JSON form from ParseToJSONMessage between start and end banner
 * lines. SoapMessageLog produces an XML form instead. Both serializers swallow failures and return
 * empty or partial text, so logging does not stop a request. InitializeLogger reads the LOG
 * section of the INI file through PELRORIO_INI_READER. If building the logger from those settings
 * throws, it builds a fallback logger with fixed settings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.WorkflowAPI
{
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// Generate and return SOAP XML message for logging
        /// </summary>
        /// <param name="oMessage">SOAP Request / Response object</param>
        /// <returns></returns>
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer xsSubmit;
            XmlSerializerNamespaces xmlNs;
            StringBuilder sb;
            try
            {
                sb = new StringBuilder();
                // The serializer is built from the passed type t, so oMessage must be an instance
                // that t can describe.
                xsSubmit = new XmlSerializer(t);
                xmlNs = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops the serializer from adding
                // the default xsi and xsd declarations to the root element.
                xmlNs.Add(string.Empty, string.Empty);
                using (TextWriter txtWriter = new StringWriter(sb))
                {
                    try
                    {
                        // Serialization errors are ignored here, so the caller gets whatever XML
                        // was written before the failure, possibly an empty string.
                        xsSubmit.Serialize(txtWriter, oMessage, xmlNs);
                    }
                    catch (Exception)
                    { }
                }
                return sb.ToString();
            }
            catch (FaultException)
            {
                return string.Empty;
            }
            finally
            {
                xsSubmit = null;
                xmlNs = null;
                sb = null;
            }
        }

        internal static string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream memStream;
            try
            {
                memStream = new MemoryStream();
                // The serializer instance writes here, despite its name. It is built from the
                // passed type, so the object must fit that type's data contract.
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(type);
                deserializer.WriteObject(memStream, oMessage);
                // The stream is rewound after writing so that ReadToEnd starts from the first
                // byte; without this it would return an empty string.
                memStream.Position = 0;
                StreamReader reader = new StreamReader(memStream);
                return reader.ReadToEnd();
            }
            catch (Exception)
            {
                // Any serialization failure gives an empty string, so a log line can be blank
                // instead of raising an error.
                return string.Empty;
            }
            finally
            {
                memStream = null;
            }
        }
        /// <summary>
        /// Initialize logger object based on parameters in RD config file
        /// </summary>
        /// <param name="SystemName"></param>
        /// <param name="LoginID"></param>
        /// <param name="AppendUID"></param>
        /// <returns></returns>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
        {
            Logger objLogger = null;
            try
            {
                // The log folder is the directory part of ServiceLogPath, so a file path yields
                // its containing folder. Level and file format come from the same LOG section.
                objLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                // Size control turns on only for the exact values "YES" or "Y". The default "NO"
                // and lowercase values leave it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" //Updates Due to control RD and Live
                    || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric size, which sends control to the
                    // catch below. That rebuilds the logger with fallback settings. The default
                    // size is 1024 KB.
                    objLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return (objLogger);
            }
            catch (Exception)
            {
                // Fallback logger with a fixed DEBUG level and INTERNAL format, used when the
                // configured logger cannot be built.
                objLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" //Updates Due to control RD and Live
                    || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse is used here, so an unreadable size falls back to 1024 KB instead
                    // of throwing a second time.
                    objLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return (objLogger);
            }
        }
        /// <summary>
        /// Get list of all settings with respect to provided login ID
        /// </summary>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        internal static PelroRio_Login_Entity_Manager GetLoginGV(string LoginID)
        {
            try
            {
                // Only an empty string is rejected here; a null ID goes on to the manager
                // constructor.
                if (LoginID == "")
                {
                    throw new Exception("Login ID is not set internally to get entity ID.");
                }
                return new PelroRio_Login_Entity_Manager(LoginID);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Logs request string message with generic DataContract
        /// </summary>
        /// <param name="oLog">Logger object</param>
        /// <param name="RequestObject">Actual DataObject</param>
        internal static void LogRequestMessage(Logger oLog, object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        /// <summary>
        /// Logs response string message with generic DataContract
        /// </summary>
        /// <param name="oLog">Logger object</param>
        /// <param name="ResponseObject">Actual DataObject</param>
        internal static void LogResponseMessage(Logger oLog, object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }

        /// <summary>
        /// Takes the type from the generic argument rather than a Type parameter, and logs the JSON
        /// without the start and end banners.
        /// </summary>
        internal static void LogDataContract<T>(Logger oLog, object oDataContract)
        {
            oLog.LogDebugMessage(ParseToJSONMessage(oDataContract, typeof(T)));
        }

        /// <summary>
        /// logs the message string 
        /// </summary>
        /// <param name="oLog"></param>
        /// <param name="MessageType"></param>
        /// <param name="ResponseObject"></param>
        private static void LogMessage(Logger oLog, string MessageType, object ResponseObject, Type t)
        {
            // The banners frame the JSON payload so that a single request or response can be found
            // in the debug log, for example "Start : Request Message".
            oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
            oLog.LogDebugMessage(ParseToJSONMessage(ResponseObject, t));
            oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
        }
    }
}
