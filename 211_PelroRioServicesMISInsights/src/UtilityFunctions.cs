/*
 * Builds a Logger from the LOG settings of the INI reader, with optional log-size control. If the
 * configured setup throws, it falls back to a DEBUG-level logger with the INTERNAL format.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.MISInsights
{
    class UtilityFunctions
    {
        internal static Logger InitializeLogger(string SystemName, string LoginID = "SYSTEM" ,bool AppendUID = false)
        {
            Logger lobjLogger=null;


            try
            {
                

                // ServiceLogPath is cut down to its directory, so C:\Logs\svc.log gives C:\Logs
                // and any file name in the setting is dropped.
                lobjLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                // The check is case-sensitive: only YES or Y turn size control on, while yes or
                // Yes leave it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // A non-numeric size makes Convert.ToInt32 throw, which sends control to the
                    // catch block and discards the logger built above.
                    lobjLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }


                return lobjLogger;


            }
            catch (Exception )
            {
                // The fallback ignores AppendUID as well as the configured level and format.
                lobjLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps the fallback from throwing on the same bad size and uses 1024
                    // KB instead.
                    lobjLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return lobjLogger;
            }
            


        }

    }
}
