/*
 * Returns the service's Logger, creating one only when the caller passes null. Settings come from
 * the LOG section of the INI reader. If anything in that setup throws, the result is a DEBUG-level
 * logger with INTERNAL format in the same directory.
 */
using System.IO;
using PelroRio.NDLib.Core.Com;
using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Service.TwoWayMapping
{
    class CommonLogger
    {
        #region Methods

        #region Initialize Userdefined Class

        internal static Logger InitializeClassObject(Logger oLogger)
        {
            try
            {
                if (oLogger == null)
                {
                    // Only the directory part of ServiceLogPath is used, so a value of
                    // C:\Logs\svc.log gives C:\Logs.
                    oLogger = new Logger("", "TwoWayMapping", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control turns on only for exactly YES or Y; the default NO, lowercase
                    // yes and any other value leave it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size makes Convert.ToInt32 throw, which discards the
                        // logger just built and returns the fallback from the catch.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                else
                {
                    return oLogger;
                }
            }
            catch (Exception)
            {
                // The fallback reads ServiceLogPath again; if that read itself throws, the
                // exception leaves this method.
                oLogger = new Logger("", "TwoWayMapping", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                return oLogger;
            }
        }

        #endregion

        #endregion
    }
}
