/*
 * Supplies the logger for the mapper service: an existing logger is handed back unchanged,
 * otherwise one is built from the LOG section of the INI settings. If any step of that build
 * throws, a DEBUG-level logger with the INTERNAL format replaces it.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace PelroRio.Service.EmailXSLMapper
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(string.Empty, "EmailXSLMapper", string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", string.Empty), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", string.Empty));

                    // The comparison is exact and case-sensitive, so only "YES" or "Y" turn on
                    // size control. A non-numeric size limit makes Convert.ToInt32 throw, which
                    // sends control to the fallback below.
                    if (PELRORIO_INI_READER.Instance().Read("LOG" ,"ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")== "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                        
                    return oLogger;
                }
                catch (Exception)
                {
                    // This logger gets no size control, even if the first attempt failed only
                    // while setting it.
                    oLogger = new Logger(string.Empty, "EmailXSLMapper", string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else return oLogger;
        }

    }
}
