/*
 * Shared helpers the FX rates service uses to log messages and to resolve a login. SoapMessageLog
 * and ParseToJSONMessage turn an object into XML or JSON text and swallow serialization errors.
 * LogRequestMessage and LogResponseMessage go through LogMessage, which writes the JSON text
 * between start and end banners. InitializeLogger builds a Logger from the LOG section of the INI
 * reader, with a fixed-level fallback. GetLoginGV builds the login entity manager for a non-empty
 * login.
 */
using System;

using System.IO;

using System.Text;

using System.Xml.Serialization;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.Common;

namespace PelroRio.Services.FXCashRates
{       
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// Serializes oMessage as type t into a string. If Serialize throws partway through, the
        /// inner catch keeps whatever text was already written, which may be empty or a cut-off
        /// fragment. Only FaultException is caught outside, so a failure while building the
        /// XmlSerializer for t reaches the caller.
        /// </summary>
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer objXMLSerliazer = null;
            XmlSerializerNamespaces objXMLSerliazerNamespaces = null;
            StringBuilder requestMessage = null;

            try
            {
                requestMessage = new StringBuilder();
                objXMLSerliazer = new System.Xml.Serialization.XmlSerializer(t);
                objXMLSerliazerNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // the default xmlns:xsi and xmlns:xsd declarations to the root element.
                objXMLSerliazerNamespaces.Add(string.Empty, string.Empty);
                using (TextWriter writer = new StringWriter(requestMessage))
                {
                    try
                    {
                        objXMLSerliazer.Serialize(writer, oMessage, objXMLSerliazerNamespaces);
                    }
                    catch (Exception)
                    {
                    }
                }

                return requestMessage.ToString();
            }
            catch (System.ServiceModel.FaultException)
            {
                return string.Empty;
            }
            finally
            {
                objXMLSerliazer = null;
                objXMLSerliazerNamespaces = null;
                requestMessage = null;
            }
        }

        /// <summary>
        /// Every failure, such as a type that DataContractJsonSerializer cannot handle, returns an
        /// empty string, so this method does not throw.
        /// </summary>
        internal static string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream ms;

            try
            {
                ms = new MemoryStream();

                System.Runtime.Serialization.Json.DataContractJsonSerializer serliazer =
                    new System.Runtime.Serialization.Json.DataContractJsonSerializer(type);
                serliazer.WriteObject(ms, oMessage);
                // WriteObject leaves the position at the end of the stream; without rewinding,
                // ReadToEnd would return an empty string.
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);

                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                ms = null;
            }
        }

        /// <summary>
        /// Reads ServiceLogPath, LogLevel and WriteLogFileFormat from the LOG section. Only the
        /// directory part of ServiceLogPath is passed on: a value of C:\Logs\fx.log gives C:\Logs.
        /// Any exception here, including one from the Logger constructor, drops to the catch block,
        /// where a new logger is built.
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
        {
            Logger Log = null;

            try
            {
                Log = new Logger(
                            LoginID,
                            SystemName,
                            string.Empty,
                            Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")),
                            false,
                            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"),
                            PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"), AppendUID);

                // The comparison is exact: only YES or Y turns size control on, so yes or Yes
                // leaves it off, as does the default NO.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                    || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws FormatException on a non-numeric size such as 1MB,
                    // which sends control to the catch block and discards the logger already
                    // built.
                    Log.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return Log;
            }
            catch (Exception)
            {
                // Fallback logger with a fixed DEBUG level and INTERNAL format. If this setup
                // throws as well, the exception propagates to the caller; a bad size value falls
                // back to 1024.
                Log = new Logger(
                            LoginID,
                            SystemName,
                            string.Empty,
                            Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")),
                            false,
                            "DEBUG", "INTERNAL");

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                    || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    Log.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return Log;
            }
        }

        /// <summary>
        /// Only an empty string is rejected here; a null LoginID passes on to the
        /// PelroRio_Login_Entity_Manager constructor. The catch rethrows with throw;, which keeps
        /// the original stack trace.
        /// </summary>
        internal static PelroRio_Login_Entity_Manager GetLoginGV(string LoginID)
        {
            try
            {
                if (LoginID == string.Empty)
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

        internal static void LogRequestMessage(Logger oLog, object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        internal static void LogResponseMessage(Logger oLog, object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }

        /// <summary>
        /// Serializes with typeof(T) rather than the runtime type. Passing a derived object with a
        /// base T can make the serializer fail, and the failure is logged as an empty line.
        /// </summary>
        internal static void LogDataContract<T>(Logger oLog,object oDataContract)
        {
            oLog.LogDebugMessage(ParseToJSONMessage(oDataContract, typeof(T)));
        }

        /// <summary>
        /// Writes three debug lines. If serialization fails, the middle line is empty but both
        /// banners still appear.
        /// </summary>
        private static void LogMessage(Logger oLog, string MessageType, object ResponseObject, Type t)
        {
            oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
            oLog.LogDebugMessage(ParseToJSONMessage(ResponseObject, t));
            oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
        }
    }
}
