/*
 * Returns the logger it is given if that logger already exists; otherwise it builds one from the
 * LOG section of the service INI file. The log folder is the directory part of ServiceLogPath, so
 * D:\Logs\svc.log gives D:\Logs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;

namespace PelroRio.Services.ClientReportingResAPI
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("SYSTEM", "ClientReportingResAPI", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The setting must be exactly YES or Y; the size cap in kilobytes defaults to
                    // 1024 when the key is absent.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    { oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"))); }

                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure during configuration falls back to DEBUG level and the INTERNAL
                    // format, using the same folder setting.
                    oLogger = new Logger("SYSTEM", "ClientReportingResAPI", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
    }
}
