/*
 * Builds the service's Logger once from the LOG section of the INI reader, and falls back to a
 * fixed DEBUG logger when that setup throws; callers pass in their current logger and keep
 * whatever comes back.
 */
using System;
using System.Configuration;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DateCalculation
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger,string User)
        {
            // A logger that already exists is returned unchanged, so the User of the first call
            // stays on it.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(User, "UCPVolsurfDateCalculation", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                        false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Set Log Size Control Params if Setting in INI file is "YES" or "Y"
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") ||
                        (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        // The match above is exact, so "yes" leaves growth control off; a size
                        // such as "abc" makes Convert.ToInt32 throw, which lands in the fallback
                        // below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback keeps the INI log directory but drops the user and fixes level
                    // DEBUG and format INTERNAL.
                    oLogger = new Logger("", "UCPVolsurfDateCalculation", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false,  "DEBUG",  "INTERNAL");
                    return oLogger;
                }
            }
            else
                return oLogger;
        }


    }
}
