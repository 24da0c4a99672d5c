/*
 * Builds the service's Logger from the LOG section of the INI file. A logger passed in is returned
 * unchanged, so callers can hand over a field that may already be set. If reading or applying any
 * setting fails, it falls back to a DEBUG logger with the INTERNAL format.
 */
using System;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Service.TemplateScheduleMaster
{
    class CommonLogger
    {
        #region InitializeClassObject
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "TemplateScheduleMaster", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The setting is compared exactly, so only "YES" or "Y" turn size control on,
                    // while "yes" or "True" leave it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    // Also reached when MaximumSizeAllowedForLogFileInKiloBytes is not a number.
                    // In that case the logger built above is discarded, and this one has no size
                    // limit.
                    oLogger = new Logger("", "TemplateScheduleMaster", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }

        #endregion
    }
}
