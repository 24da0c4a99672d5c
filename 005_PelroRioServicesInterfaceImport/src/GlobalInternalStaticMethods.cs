/*
 * Turns message objects into text for logging and builds the service's Logger from the LOG section
 * of the INI settings. SoapMessageLog produces XML and ParseToJSONMessage produces JSON; each
 * returns an empty string on the failures it catches. LogRequestMessage and LogResponseMessage go
 * through LogMessage, which writes the JSON between Start and End banner lines at debug level.
 */
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Util;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Net.NetworkInformation;
using PelroRio.NDLib.MQService.DataContracts;

namespace PelroRio.Services.InterfaceImport
{
    internal static class GlobalInternalStaticMethods
    {
        #region Message Related Functions
        /// <summary>
        /// Serializes with the given type t, not the object's runtime type. Errors from Serialize
        /// itself are swallowed, so the result is whatever text reached the writer, which may be
        /// partial or empty. Only a FaultException from the surrounding code becomes an empty
        /// string; other exceptions propagate.
        /// </summary>
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer oSerializer = null;
            XmlSerializerNamespaces oEmptyNS = null;
            StringBuilder oXmlString = null;

            try
            {
                oXmlString = new StringBuilder();

                oSerializer = new XmlSerializer(t);

                // Create an XmlSerializerNamespaces object.
                oEmptyNS = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // the default xsi and xsd namespace declarations to the root element.
                oEmptyNS.Add(string.Empty, string.Empty);

                using (TextWriter objWriter = new StringWriter(oXmlString))
                {
                    try
                    {
                        oSerializer.Serialize(objWriter, oMessage, oEmptyNS);
                    }
                    catch (Exception)
                    {
                    }
                }
                return oXmlString.ToString();
            }
            catch (FaultException)
            {
                return string.Empty;
            }
            finally
            {
                // The return value is already computed when this runs, so clearing the locals does
                // not change what the caller receives.
                oSerializer = null;
                oEmptyNS = null;
                oXmlString = null;
            }

        }

        /// <summary>
        /// Any exception, including a type the DataContractJsonSerializer cannot handle, yields an
        /// empty string, so callers cannot tell a failure from empty output.
        /// </summary>
        internal static string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream oMS = null;
            try
            {
                oMS = new MemoryStream();

                DataContractJsonSerializer oDataCJsonSer = new DataContractJsonSerializer(type);
                oDataCJsonSer.WriteObject(oMS, oMessage);
                // Rewinds after writing; without this, ReadToEnd starts at the end of the stream
                // and returns an empty string.
                oMS.Position = 0;
                StreamReader oSr = new StreamReader(oMS);
                return oSr.ReadToEnd();
            }
            catch (Exception)
            {

                return string.Empty;
            }
            finally
            {
                oMS = null;
            }
        }

        #endregion

        #region Logger Methods
        /// <summary>
        /// Builds the logger from the LOG section: the directory part of ServiceLogPath, LogLevel
        /// and WriteLogFileFormat. Size control is switched on only when ControlLogFileGrowth is
        /// exactly YES or Y, so lowercase yes leaves it off. A non-numeric
        /// MaximumSizeAllowedForLogFileInKiloBytes makes Convert.ToInt32 throw, which lands in the
        /// catch below and rebuilds the logger at DEBUG level with the INTERNAL format.
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
        {
            Logger oLogger = null;

            try
            {
                oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                    PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {

                oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                    PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps a bad size from throwing a second time; for example, the
                    // value 'abc' gives a limit of 1024.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }

        }

        #endregion

        #region Internal Static Methods
        internal static PelroRio_Login_Entity_Manager GetLoginGV(string LoginID)
        {


            try
            {
                // Only the empty string is rejected here; a null login ID passes straight to the
                // PelroRio_Login_Entity_Manager constructor.
                if (LoginID == "")
                    throw new Exception("Login ID is not set internally to get entity ID.");

                return new PelroRio_Login_Entity_Manager(LoginID);
            }
            catch (Exception)
            {
                throw;
            }



        }


        internal static void LogRequestMessage(Logger oLog, Object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        internal static void LogResponseMessage(Logger oLog, Object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }


        /// <summary>
        /// Serializes with typeof(T) rather than the object's runtime type, so if T does not fit
        /// the object the logged line is empty.
        /// </summary>
        internal static void LogDataContract<T>(Logger oLog, Object oDataContract)
        {
            oLog.LogDebugMessage(ParseToJSONMessage(oDataContract, typeof(T)));
        }

        #endregion

        #region Static Helper Methods

        private static void LogMessage(Logger oLog, string MessageType, Object ResponseObject, Type t)
        {
            oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
            oLog.LogDebugMessage(ParseToJSONMessage(ResponseObject, t));
            oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
        }

        #endregion

    }
}
