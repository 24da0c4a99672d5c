/*
 * Builds the Logger that the APIResponseSetup service and its data layer share. A logger passed in
 * non-null is returned as is. Otherwise one is created from the LOG section of the INI file. If
 * anything in that setup throws, a fallback logger at DEBUG level with INTERNAL format replaces
 * it, still in the configured directory.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace PelroRio.Services.APIResponseSetup
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // ServiceLogPath names a file and only its directory is used, so
                    // "D:\Logs\Svc.log" gives "D:\Logs".
                    oLogger = new Logger("", "APIResponseSetup", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Only the exact values "YES" and "Y" turn size control on; "yes" or a missing
                    // key (default "NO") leave it off.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        // The cap defaults to 1024 KB. A non-numeric value makes Convert.ToInt32
                        // throw, and the catch then replaces the logger built above with the
                        // fallback one.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "APIResponseSetup", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            return oLogger;
        }

    }
}
