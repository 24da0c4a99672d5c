/*
 * Logging helpers. Two methods turn a message object into XML or JSON text for a log. They swallow
 * errors, returning partial or empty text instead of throwing. InitializeLogger builds a Logger
 * from the LOG section read through the PELRORIO_INI_READER singleton. If that throws, it builds a
 * fallback logger with a fixed DEBUG level and INTERNAL format. Settings are read again on every
 * call.
 */
using System; 
using System.Text; 
using System.IO; 
using System.Xml.Serialization; 
using System.Runtime.Serialization.Json;
using PelroRio.SVCLib.Core.Util; 

namespace PelroRio.Services.Helper
{
    internal static class GlobalInternalStaticMethods
    {
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            try
            {
                XmlSerializer ObjXMLSerializer;
                XmlSerializerNamespaces ObjNameSpaces;
                StringBuilder ObjStrBuilder = new StringBuilder();
                ObjXMLSerializer = new XmlSerializer(t);
                ObjNameSpaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // the default xsi and xsd declarations to the root element.
                ObjNameSpaces.Add(String.Empty, String.Empty);
                using (TextWriter writer = new StringWriter(ObjStrBuilder))
                {
                    try
                    {
                        // A failure here is swallowed, so the method returns whatever reached the
                        // builder before it, which may be partial XML or an empty string.
                        ObjXMLSerializer.Serialize(writer, oMessage, ObjNameSpaces);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return ObjStrBuilder.ToString();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
            }
        }

        internal static string JSONMessageLog(object oMessage, Type type)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(type);
                serializer.WriteObject(ms, oMessage);
                // WriteObject leaves the stream positioned at its end; without rewinding to 0,
                // ReadToEnd would return an empty string.
                ms.Position = 0L;
                StreamReader reader = new StreamReader(ms);
                return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
            }
        }

        internal static PelroRio.NDLib.Core.Com.Logger
        InitializeLogger(string SystemName, string LoginID = "SYSTEM", bool AppendUID = false)
        {
            try
            {
                PelroRio.NDLib.Core.Com.Logger
                objLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                , false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                // Size control is switched on only for the exact values YES or Y, with a limit in
                // kilobytes that defaults to 1024. Convert.ToInt32 throws on a non-numeric value,
                // which sends control into the catch block below.
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    objLogger.SetLogSizeControlParams(true, System.Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                return objLogger;
            }
            catch (Exception ex)
            {
                PelroRio.NDLib.Core.Com.Logger
                objLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                int maxSizeKb;
                // In the fallback, TryParse replaces an unparsable size with 1024, so this path
                // does not throw for that reason.
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    objLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                return objLogger;
            }
        }
    }
}
