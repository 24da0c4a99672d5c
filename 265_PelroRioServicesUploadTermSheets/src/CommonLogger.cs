/*
 * Builds the service logger from the LOG section of the INI reader, or returns the given logger
 * unchanged when one is passed in. Any exception while reading settings or building the logger
 * replaces it with a fallback logger at DEBUG level in INTERNAL format.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;

namespace PelroRio.Services.UploadTermSheets
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // GetDirectoryName keeps only the folder of ServiceLogPath, so C:\Logs\svc.log
                    // gives C:\Logs.
                    oLogger = new Logger("", "UploadTermSheets", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        (bool)false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Only the exact strings YES or Y turn on size control. A non-numeric kilobyte
                    // limit throws, which leads to the fallback logger.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception ex)
                {
                    oLogger = new Logger("", "UploadTermSheets", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        (bool)false, "DEBUG", "INTERNAL");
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
