/*
 * Returns a Logger for the QuotepadAPIWrapper service, building one only when the caller passes
 * null. Log directory, level and file format come from the LOG section of the ini reader, and a
 * flag there switches on file-size control. If building it throws, a fallback logger at DEBUG
 * level is made instead.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "QuotepadAPIWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Only the exact strings YES or Y turn size control on; the default NO, or a
                    // lowercase yes, leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                         PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The limit is in kilobytes and is 1024 when the key is absent; a
                        // non-numeric value makes Convert.ToInt32 throw, which leads to the
                        // fallback below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception ex)
                {
                    oLogger = new Logger("", "QuotepadAPIWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                      "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
                return oLogger;



        }
    }
}
