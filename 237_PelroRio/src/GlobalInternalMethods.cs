/*
 * Holds helpers shared by the system monitor service. SoapMessageLog turns a message object into
 * an XML string for logging. InitializeLogger builds a Logger from the LOG section of the service
 * INI. If reading those settings throws, it falls back to DEBUG level and INTERNAL format.
 * EnableWindowsEventLogOnSystemMonitor reads a per-entity setting, and the service checks it
 * before writing to the Windows event log.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Xml.Serialization;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

/// <summary>
/// System Monitor Service Related Common Methods
/// </summary>
internal static class GlobalInternalMethods
{
    /// <summary>
    /// Tells the event log code whether a job event is a start or a completion.
    /// </summary>
    internal enum SystemMonitoringAction
    {
        START,
        COMPLETE
    }

    #region "Common Methods"
    
    /// <summary>
    /// To Generate SOAP Message for Logging
    /// </summary>
    /// <param name="oMessage">Soap Message</param>        
    /// <param name="t">Soap Message Type</param>
    /// <returns></returns>
    internal static string SoapMessageLog(object oMessage, Type t)
    {
        XmlSerializer xSer = null;
        XmlSerializerNamespaces ns = null;
        StringBuilder strMessage = null;
        try
        {
            strMessage = new StringBuilder();
            xSer = new XmlSerializer(t);
            ns = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace stops the serializer from adding the
            // default xsi and xsd declarations to the root element.
            ns.Add(string.Empty, string.Empty);
            using (TextWriter sw = new StringWriter(strMessage))
            {
                xSer.Serialize(sw, oMessage, ns);
            }
            return strMessage.ToString();

        }
        catch (FaultException)
        {
            return string.Empty;
        }
        finally
        {
            xSer = null;
            ns = null;
            strMessage = null;
        }
    }

    /// <summary>
    /// Method to handle the service logging.
    /// </summary>
    /// <param name="SystemName">Logging Method Name</param>
    /// <param name="LoginID">Login Id. Otherwise set as Auto.</param>
    /// <returns>Returns Logging Object With proper Login id</returns>
    internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
    {

        Logger oLogger = null;
        try
        {
            // The log folder is the directory part of ServiceLogPath, so that setting is expected
            // to name a file path.
            oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

            // The match is exact and case-sensitive: only "YES" or "Y" turns on size control. The
            // single | evaluates both reads.
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" | PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                // Convert.ToInt32 throws on a non-numeric size. That sends control to the catch
                // block, which rebuilds the logger with DEBUG and INTERNAL instead of the INI
                // level and format.
                oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
            }
            return oLogger;
        }
        //Logger could not be initiated, because INI file reading errors.

        catch (Exception ex)
        {
            // The fallback ignores the INI LogLevel and WriteLogFileFormat, but still reads
            // ServiceLogPath. If that read throws again, the exception leaves this method.
            oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" | PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                int maxSizeKb;
                // TryParse keeps the fallback from throwing again on a bad size. For example,
                // "abc" fails to parse and 1024 KB is used.
                oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
            }

            return oLogger;

        }
    }

    internal static bool EnableWindowsEventLogOnSystemMonitor(long EntityID)
    {
        string valConfig = string.Empty;
        try
        {
            // A missing setting comes back as the "" default and gives false.
            valConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableWindowsEventLogOnSystemMonitor", EntityID, "");

            if (valConfig == "")
            {
                return false;
            }

            // The value is trimmed and upper-cased first, so " y " or "Yes" gives true. Any value
            // other than yes or no also gives false.
            if (valConfig.Trim().ToUpper() == "YES" | valConfig.Trim().ToUpper() == "Y")
            {
                return true;
            }
            else if (valConfig.Trim().ToUpper() == "NO" | valConfig.Trim().ToUpper() == "N")
            {
                return false;
            }

            return false;

        }
        catch (Exception)
        {
            throw;
        }

    }
    #endregion

}
