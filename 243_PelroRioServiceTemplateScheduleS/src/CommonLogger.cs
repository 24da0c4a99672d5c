/*
 * Builds the service's Logger from the LOG section of the INI settings, and returns an existing
 * logger unchanged. If building it from the settings throws, a fallback logger is made from the
 * same log path with DEBUG level and the INTERNAL format. The fallback has no size control.
 */
using System;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.TemplateScheduleSubcodes
{
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of ServiceLogPath, e.g. D:\Logs\svc.log
                    // gives D:\Logs.
                    oLogger = new Logger("", "Template_Schedule_Subcodes", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Only an exact "YES" or "Y" turns on size control. A non-numeric size makes
                    // Convert.ToInt32 throw, which lands in the fallback.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                    return oLogger;
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "Template_Schedule_Subcodes", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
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
