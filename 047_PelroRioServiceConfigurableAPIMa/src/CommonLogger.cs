/*
 * Builds the service's Logger from the LOG section of the PelroRio INI settings, or returns the
 * logger it was given if that is not null. If any setting read, the size conversion or the
 * constructor throws, a second Logger is built in the same directory with DEBUG level and INTERNAL
 * format.
 */
using System;
using System.IO;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Service.ConfigurableAPIMapper
{
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // The log directory is the directory part of ServiceLogPath, so
                    // logs/service.log yields logs.
                    oLogger = new Logger(
                            "",
                            "ConfigurableAPIMapper",
                            "",
                            Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                            false,
                            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                            PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                            );
                    // This match is exact and case-sensitive, so yes or Yes leave size control
                    // off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                        PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // A non-numeric size limit also ends up here, so the configured level and
                    // format are lost along with it.
                    oLogger = new Logger(
                            "",
                            "ConfigurableAPIMapper",
                            "",
                            Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                            false,
                            "DEBUG",
                            "INTERNAL"
                            );
                    return oLogger;
                }
            }
            return oLogger;
        }
    }
}
