/*
 * Builds the shared Logger only when the caller passes null, reading path, level, format and size
 * limits from the LOG section of the INI settings; an existing logger is handed back untouched, so
 * callers can call this repeatedly and keep the result.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace PelroRio.Services.JSONTransformer
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger, string LogIdentiderID = "", string fileName = "JSONTransformer")
        {
            if (oLogger == null)
            {
                try
                {
                    // Example: id "42" with the default name gives "JSONTransformer_42", while an
                    // empty id keeps "JSONTransformer".
                    fileName = string.IsNullOrEmpty(LogIdentiderID) ? fileName : fileName + "_" + LogIdentiderID;
                    // Path.GetDirectoryName keeps only the directory part of ServiceLogPath, so
                    // "C:\Logs\svc.log" becomes "C:\Logs".
                    oLogger = new Logger("SYSTEM", fileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Only the exact strings "YES" or "Y" enable size control, so "yes" does not.
                    // A non-numeric maximum makes Convert.ToInt32 throw into the catch below.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure above falls back to DEBUG level with the INTERNAL format and
                    // reuses the file name, which may already carry the suffix.
                    oLogger = new Logger("SYSTEM", fileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
                return oLogger;
        }
    }
}
