/*
 * Returns a ready Logger for a caller, building one only when none is passed in. A new logger is
 * named after the MarketDataViewer type and writes to the folder of the LOG ServiceLogPath
 * setting, with level and file format also read from the LOG section. Size control is switched on
 * only when ControlLogFileGrowth asks for it. If any step of that setup throws, a second logger
 * with fixed DEBUG level and INTERNAL format is built instead, so callers still get a logger when
 * the settings are bad. Callers keep the result and pass it back to reuse it.
 */
using System;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.MarketDataViewer
{
    internal class CommonLogger
    {      
        /// <summary>
        ///   Initialize the logger class
        /// </summary>
        /// <returns> instance of logger class </returns>
        internal static Logger InitializeClassObject(Logger oLogger, string strUser)
        {
            string sFileName = string.Empty;
            if (oLogger == null)
            {
                try
                {
                    sFileName = typeof(MarketDataViewer).Name;

                    // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so a
                    // setting such as logs/service.log becomes logs.
                    oLogger = new Logger(strUser,
                        sFileName,
                        "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                         PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                        );

                    // Only the exact strings YES or Y switch size control on; the comparison is
                    // case-sensitive, so yes leaves it off, and a missing key defaults to NO.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size makes Convert.ToInt32 throw, which sends setup into
                        // the catch and its fixed DEBUG logger.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }                    
                    return oLogger;
                }
                catch (Exception)
                { 
                    sFileName = typeof(MarketDataViewer).Name;

                    // This fallback reads ServiceLogPath again outside any try, so an exception
                    // here leaves the method.
                    oLogger = new Logger(strUser,
                        sFileName,
                        "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        "DEBUG",
                         "INTERNAL"
                        );
                    oLogger.LogDebugMessage("Filename : " + sFileName);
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
