/*
 * Builds the service's Logger from the LOG section of the INI settings read through
 * PELRORIO_INI_READER, and returns any logger it is given unchanged. The log directory, level and
 * file format come from settings, and a separate setting switches file-size control on. If any
 * step throws, a second logger is built with the same directory and fixed DEBUG and INTERNAL
 * values.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.Service_ConfigurableFIX
{
    class CommonLogger
    {
        /// <summary>
        /// A non-null argument is returned as is, so a logger is created only when the caller
        /// passes null. The fallback path has no guard of its own: if reading the path or
        /// constructing that Logger throws, the exception leaves this method.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "Service_ConfigurableFIX", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                                                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                    PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The match is exact and case-sensitive: "YES" or "Y" enables size control,
                    // while "yes" or "Yes" leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The size defaults to "1024" when the setting is absent. A non-numeric
                        // value makes Convert.ToInt32 throw, which drops to the catch and yields
                        // the fallback logger without size control.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception) //if exception happens in above flow, create logger object with default values
                {
                    oLogger = new Logger("", "Service_ConfigurableFIX", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                                                    "DEBUG", "INTERNAL");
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
