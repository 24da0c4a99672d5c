/*
 * Builds the service's logger once from the INI LOG section and hands the same instance back on
 * later calls. Any failure while building it yields a fallback logger with fixed settings, so the
 * caller always gets a logger.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace PelroRio.Services.PublishNews
{
    /// <summary>The service's logger, from the LOG section of the INI settings (as each service part has it).</summary>
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            // The caller keeps the logger and passes it back in, so only the first call reads the
            // INI file.
            if (oLogger != null)
            {
                return oLogger;
            }
            // This runs outside the try, so a failure here is not caught by the fallback below.
            string logPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            try
            {
                oLogger = new Logger("", "PublishNews", "", logPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                string growth = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO");
                // Case-sensitive: only "YES" or "Y" turn on size control, and the default "NO"
                // leaves it off.
                if (growth == "YES" || growth == "Y")
                {
                    // A size that is not a number throws in Convert.ToInt32. The catch then
                    // returns the fallback logger, which has no size control.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback keeps the path but uses level DEBUG and format INTERNAL.
                return new Logger("", "PublishNews", "", logPath, false, "DEBUG", "INTERNAL");
            }
        }
    }
}
