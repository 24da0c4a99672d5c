/*
 * Builds the service's logger from settings read through the INI reader: log folder, level, file
 * format and an optional size limit. A logger is created only when the one passed in is null, and
 * the same instance is handed back otherwise. If reading a setting or building the logger throws,
 * a fixed logger with DEBUG level and INTERNAL format replaces it.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.Security.Principal;


namespace PelroRio.Services.ConfigurableFIXExpressions.Logger
{
    class CommonLogger
    {
        internal static PelroRio.NDLib.Core.Com.Logger InitializeClassObject(PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            try
            {
                if (oLogger == null)
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "Service_ConfigurableFIX", "",
                                     Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                            false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control is switched on only when ControlLogFileGrowth reads exactly YES
                    // or Y. A limit that is not numeric makes Convert.ToInt32 throw, which lands
                    // in the fallback below.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                            PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
            }
            catch (Exception)
            {
                // The fallback also replaces a logger that was already built when the size-control
                // step threw. It still reads ServiceLogPath, so an exception from that read is not
                // caught here.
                oLogger = new PelroRio.NDLib.Core.Com.Logger("", "Service_ConfigurableFIXExpressions", "",
                                 Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                false, "DEBUG", "INTERNAL");
            }
            return oLogger;
        }


    }
}
