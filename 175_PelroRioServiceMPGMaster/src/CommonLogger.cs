/*
 * Supplies the service's logger: an existing logger is handed back as is, otherwise a new one is
 * built from the LOG section of the INI reader. Callers pass in their own logger field and store
 * what comes back, so a logger is only built while that field is still null.
 */
using System;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.MPG_Master
{
   internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so a
                    // configured "logs/svc.log" gives the folder "logs".
                    oLogger = new Logger("", "MPG", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The comparison is case-sensitive, so only "YES" or "Y" turns on the size
                    // limit; "yes" leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure above, such as a non-numeric size value, falls back to a
                    // DEBUG-level logger with the INTERNAL format; ServiceLogPath is read again
                    // here.
                    oLogger = new Logger("", "MPG", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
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
