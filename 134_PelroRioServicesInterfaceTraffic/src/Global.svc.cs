/*
 * Holds the helpers the service shares: XML and JSON text rendering of objects for logs, logger
 * construction, and login-entity lookup. The logger is built from the LOG section of the INI file.
 * If reading that section throws, a second logger is built with fixed DEBUG level and INTERNAL
 * format. Request and response logging serializes the object to JSON and surrounds it with start
 * and end banner lines.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Xml.Serialization;

namespace PelroRio.Services.InterfaceTrafficMonitor
{
    internal static class GlobalInternalStaticMethods
    {
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer oSerializer;
            StringBuilder oSWriter;
            XmlSerializerNamespaces xsn;

            try 
            {
                oSWriter = new StringBuilder();
                oSerializer = new XmlSerializer(t);

                //To remove namespace
                xsn = new XmlSerializerNamespaces();
                // An empty prefix mapped to an empty namespace stops the serializer from adding
                // the default xsi and xsd namespace declarations to the root element.
                xsn.Add(string.Empty, string.Empty);

                // The StringWriter writes into oSWriter, so oSWriter.ToString after the using
                // block yields the serialized XML.
                using (TextWriter tw = new StringWriter(oSWriter))
                {
                    try
                    {
                        oSerializer.Serialize(tw, oMessage, xsn);
                    }
                    catch (Exception ex)
                    {  }
                }

                return oSWriter.ToString();
            }
            catch (FaultException ex)
            {
                return string.Empty;
            }
            finally
            {
                oSerializer = null;
                xsn = null;
                oSWriter = null;
            }
        }

        /// <summary>
        /// The serializer is built for the given type, not for the runtime type of oMessage, so
        /// that type decides the data contract. Any exception yields an empty string.
        /// </summary>
        internal static string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream oStream;

            try
            { 
                oStream = new MemoryStream();
                DataContractJsonSerializer ser = new DataContractJsonSerializer(type);
                ser.WriteObject(oStream, oMessage);
                // The stream has to be rewound after writing; reading from its end position would
                // return an empty string.
                oStream.Position = 0;
                return (new StreamReader(oStream)).ReadToEnd();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                oStream = null;
            }
        }

        /// <summary>
        /// Initializes the logger.
        /// </summary>
        /// <param name="SystemName">Name of the system and process.</param>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
        {
            Logger oLogger = null;

            try
            {
                // GetDirectoryName keeps only the folder part of ServiceLogPath. For example, a
                // path ending in "\Logs\svc.log" gives the "\Logs" folder. LogLevel and
                // WriteLogFileFormat default to empty strings.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Size control is enabled only for exactly "YES" or "Y"; the comparison is
                // case-sensitive, so "yes" leaves it off. A non-numeric size makes Convert.ToInt32
                // throw, which sends control to the fallback below.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return oLogger;
            }
            catch (Exception Ex)
            {


                // The fallback reads the log path again without a guard, so an exception here
                // propagates to the caller.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out int maxSizeKb) ? maxSizeKb : 1024);

                return oLogger;
            }
        }


        internal static PelroRio_Login_Entity_Manager GetLoginGV(string LoginID)
        {
            try
            {
                // Only an empty string is rejected here; a null login ID is not equal to "" and is
                // passed on to the constructor.
                if (LoginID == "")
                    throw new Exception("Login ID is not set internally to get entity ID.");

                return new PelroRio_Login_Entity_Manager(LoginID);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        internal static void LogRequestMessage(Logger oLog, object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        internal static void LogResponseMessage(Logger oLog, object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }

        internal static void LogDataContract<T>(Logger oLog, object oDataContract)
        {
            // The generic type T, not the object's runtime type, picks the JSON contract.
            oLog.LogDebugMessage(GlobalInternalStaticMethods.ParseToJSONMessage(oDataContract, typeof(T)));
        }

        /// <summary>
        /// Surrounds the JSON body with start and end banners labelled "Request" or "Response", so
        /// each message is easy to find in the debug log.
        /// </summary>
        private static void LogMessage(Logger oLog, string MessageType, object ResponseObject, Type t)
        {
            oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
            oLog.LogDebugMessage(GlobalInternalStaticMethods.ParseToJSONMessage(ResponseObject, t));
            oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
        }
    }
}
