/*
 * Builds a per-request Logger from the Log section of the service's INI settings. Blank
 * identifiers are filled with defaults: NoUser, CfgFix_MsgGen and an empty request id. Blank level
 * and format settings become INFO and INTERNAL, and a log path that does not exist is replaced
 * with the system temp folder. Log growth control and a size limit in kilobytes are read next and
 * applied after the logger is built. If anything in this sequence throws, a fallback logger with
 * fixed values, the DEBUG level and the temp folder is returned instead. DynamicDllLibrary is a
 * static concurrent dictionary that is shared by the whole process.
 */
using System;
using System.Collections.Concurrent;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using Logger = PelroRio.NDLib.Core.Com.Logger;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    class StaticMember
    {
        internal static PelroRio.NDLib.Core.Com.Logger InitializeLogger(string ServiceIdentifierName, string LoginId, string RequestID)
        {
            PelroRio.NDLib.Core.Com.Logger oLogger;
            try
            {
                if (string.IsNullOrEmpty(LoginId))
                    LoginId = "NoUser";
                if (string.IsNullOrEmpty(ServiceIdentifierName))
                    ServiceIdentifierName = "CfgFix_MsgGen";
                if (string.IsNullOrEmpty(RequestID))
                    RequestID = string.Empty;
                string strLogLevel = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "INFO");
                string strWriteLogFileFormat = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "INTERNAL");
                string strWriteLogFilePath = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", System.IO.Path.GetTempPath());

                if (string.IsNullOrEmpty(strLogLevel))
                    strLogLevel = "INFO";
                if (string.IsNullOrEmpty(strWriteLogFileFormat))
                    strWriteLogFileFormat = "INTERNAL";
                // A missing or mistyped folder redirects logging to the temp folder instead of
                // failing logger creation.
                if (!Directory.Exists(strWriteLogFilePath))
                {
                    strWriteLogFilePath = System.IO.Path.GetTempPath();
                }

                // The value is trimmed and upper-cased before the check, so "yes", " y" and "YES"
                // all enable control, while "NO" or an empty value disables it.
                bool isLogSizeControlEnabled = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth","YES").Trim().ToUpper().StartsWith("Y");
                int maximumSizeallowed = 0;
                // A non-numeric setting such as "1MB" fails TryParse, which leaves 0, so the 1024
                // KB default is put back.
                if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes","1024"), out maximumSizeallowed))
                {
                    maximumSizeallowed = 1024;
                }
                oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginId, ServiceIdentifierName, RequestID, strWriteLogFilePath, true, strLogLevel, strWriteLogFileFormat, true);
                oLogger.SetLogSizeControlParams(isLogSizeControlEnabled, maximumSizeallowed);
            }
            catch (Exception)
            {
                // The fallback uses only constants and the temp path, so it does not depend on the
                // INI reader that may have caused the failure.
                oLogger = new PelroRio.NDLib.Core.Com.Logger("NoUser", "CfgFix_MsgGen", "UnKnown", System.IO.Path.GetTempPath(), "DEBUG", "INTERNAL");
                oLogger.SetLogSizeControlParams(LogGrowthIsControlled:true,FileSizeLimitInKiloBytes:1024);
                return oLogger;
            }
            return oLogger;
        }

        internal static System.Collections.Concurrent.ConcurrentDictionary<string, object> DynamicDllLibrary;
    }
}
