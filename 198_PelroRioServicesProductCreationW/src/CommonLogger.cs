/*
 * Builds the service's logger from the LOG section of the INI settings and hands back any logger
 * the caller already holds. If reading the settings or building the logger throws, it falls back
 * to fixed DEBUG and INTERNAL settings.
 */
using System;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.ProductCreationWrapper
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            Logger retrnType = null;

            // Only a null logger triggers construction; a non-null one is returned untouched.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("SYSTEM", "ProductCreationWrapper", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The match is exact and case-sensitive, so "yes" or "Y " leaves size control
                    // off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A missing size setting gives 1024 KB. A non-numeric one makes
                        // Convert.ToInt32 throw, which lands in the fallback below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    retrnType = oLogger;
                }
                catch (Exception)
                {
                    // The fallback reads ServiceLogPath again outside any try, so a failure here
                    // reaches the caller.
                    oLogger = new Logger("SYSTEM", "ProductCreationWrapper", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    retrnType = oLogger;
                }

            }
            else
            {
                return oLogger;
            }
            return retrnType;
        }
    }


}
