/*
 * Internal helpers that turn message objects into log text and build a configured Logger.
 * SoapMessageLog and JSONMessageLog serialize an object as XML or JSON and catch exceptions rather
 * than throwing. InitializeLogger reads the LOG section of the INI settings and, if that setup
 * throws, builds a second logger with fixed level and format values.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using System.IO.Ports;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;

namespace PelroRio.Services.Helper
{
    internal static partial class GlobalInternalStaticMethods
    {

        internal static string SoapMessageLog(object oMessage, Type t)
        {
            try
            {
                XmlSerializer oXmlSerializer;
                XmlSerializerNamespaces oXmlSerializerNameSpaces;
                StringBuilder sb = new StringBuilder();

                oXmlSerializer = new XmlSerializer(t);
                oXmlSerializerNameSpaces = new XmlSerializerNamespaces();

                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // the default xsi and xsd declarations to the root element.
                oXmlSerializerNameSpaces.Add(string.Empty, string.Empty);

                using (TextWriter oStringWriter = new StringWriter(sb))
                {
                    try
                    {
                        // A failure here is swallowed, so the method returns whatever XML was
                        // written before the exception, possibly a truncated fragment, rather than
                        // an empty string.
                        oXmlSerializer.Serialize(oStringWriter, oMessage, oXmlSerializerNameSpaces);
                    }
                    catch (Exception ex)
                    {
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        
        internal static string JSONMessageLog(object oMessage, Type type)
        {

            try
            {

                MemoryStream streamObj = new MemoryStream();
                //Serialize to Stream Object  
                DataContractJsonSerializer objSerializer = new DataContractJsonSerializer(type);
                //Serialized object
                objSerializer.WriteObject(streamObj, oMessage);
                //Returns the serialized object as a string
                streamObj.Position = 0;

                // WriteObject leaves the stream positioned at its end; the rewind above lets this
                // reader see the JSON, and without it ReadToEnd would return an empty string.
                StreamReader reader = new StreamReader(streamObj);

                return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }

        }

        internal static Logger InitializeLogger(string SystemName, string LoginID = "SYSTEM", Boolean AppendUID = false)
        {
            try
            {
                // Only the directory part of ServiceLogPath is used, so a value of C:\Logs\svc.log
                // gives C:\Logs.
                Logger oLog = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                // Only the exact strings YES or Y enable size control, and the comparison is
                // case-sensitive. A size value that is not a number makes Convert.ToInt32 throw,
                // which sends control to the catch block.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLog.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return oLog;
            }
            catch (Exception ex)
            {
                // The fallback fixes the level at DEBUG and the format at INTERNAL, and does not
                // pass AppendUID on to the Logger.
                Logger oLog = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                // A size value that is not a number falls back to 1024 here, so the fallback
                // recovers from a bad size setting.
                int maxSizeKb;
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLog.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                return oLog;
            }
        }
    }
}
