/*
 * Builds the service's shared logger from the LOG section of the INI settings, or returns one that
 * already exists. A null logger gets its folder, level and file format from the settings, and size
 * control when the settings ask for it. If any of that throws, a fallback logger with DEBUG level
 * and INTERNAL format is made instead.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
namespace PelroRio.Services.FinancialMarkupDocs
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of ServiceLogPath, so a value such as
                    // Logs\svc.log gives Logs.
                    oLogger = new NDLib.Core.Com.Logger("SYSTEM",
                                                        "FinancialMarkupDocs",
                                                        "",
                                                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                        false,
                                                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    //Control log file growth

                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // Only the exact values YES or Y turn size control on. A limit that is not
                        // a number makes Convert.ToInt32 throw, which lands in the fallback below
                        // without size control.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback reads ServiceLogPath again, so an error there is not caught and
                    // leaves the method.
                    oLogger = new Logger("SYSTEM",
                                         "FinancialMarkupDocs",
                                         "",
                                         Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false,
                                         "DEBUG",
                                         "INTERNAL");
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
