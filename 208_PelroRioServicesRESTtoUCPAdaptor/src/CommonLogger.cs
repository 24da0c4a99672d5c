/*
 * Builds Logger instances configured from the LOG section of the INI reader. The static method
 * returns the logger it is given, or creates a shared "SYSTEM" logger only when that is null; the
 * instance method creates a per-event logger whose file name joins product code, event code and an
 * optional deal number. When configured values make construction fail, both fall back to a logger
 * with "DEBUG" level and "INTERNAL" format.
 */
using System;
using System.IO;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Data.Common;

namespace PelroRio.Services.REST_to_UCP_Adaptor
{
    class CommonLogger
    {
        /// <summary>
        /// A non-null argument comes back unchanged, so callers should store the result to reuse
        /// one logger.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            string LogFilePath;
            if (oLogger == null)
            {
                try
                {
                    // GetDirectoryName keeps only the folder of the configured path, e.g.
                    // "C:\logs\svc.log" gives "C:\logs".
                    LogFilePath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                    oLogger = new Logger("SYSTEM", "REST_to_UCP_Adaptor", "", LogFilePath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The comparison is case-sensitive, so only exactly "YES" or "Y" turns on size
                    // control.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size makes Convert.ToInt32 throw, and the catch replaces
                        // the logger with one that has no size control.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception ex)
                {
                    oLogger = new Logger("SYSTEM", "REST_to_UCP_Adaptor", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }

        internal Logger GetEventDrivenLogger(string ProductCode, string Event_Code, string LoginID, string DealNo, string LogFilePath = "")
        {
            string LogFileName = string.Empty;
            Logger oLogger = null;
            try
            {
                if (string.IsNullOrWhiteSpace(LogFilePath))
                {
                    LogFilePath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }

                // E.g. ProductCode " LN ", Event_Code "DISB", DealNo "123" gives
                // "REST_to_UCP_Adaptor_LN_DISB_123"; DealNo is not trimmed, and a null code throws
                // into the outer catch.
                LogFileName = "REST_to_UCP_Adaptor";
                LogFileName = LogFileName + "_" + ProductCode.Trim();
                LogFileName = LogFileName + "_" + Event_Code.Trim();

                if (!string.IsNullOrWhiteSpace(DealNo))
                {
                    LogFileName = LogFileName + "_" + DealNo;
                }

                try
                {
                    oLogger = new Logger(LoginID, LogFileName, "", LogFilePath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception ex)
                {
                    //default logging
                    oLogger = new Logger(LoginID, LogFileName, "", LogFilePath, false, "DEBUG", "INTERNAL");
                }

                // Size control is always enabled here, ignoring ControlLogFileGrowth; a
                // non-numeric size throws into the outer catch.
                oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return oLogger;
            }
            catch (Exception ex)
            {
                oLogger = new Logger(LoginID, "REST_to_UCP_Adaptor", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse falls back to 1024, so a bad size setting cannot throw on this
                    // path.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return oLogger;
            }
        }
    }
}
