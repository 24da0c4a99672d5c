/*
 * Builds the service's Logger from LOG settings read through PELRORIO_INI_READER and returns a
 * logger that is passed in already built as it is; when setup throws, it falls back to a logger
 * with fixed "DEBUG" and "INTERNAL" arguments.
 */
using System;
using System.IO;
using System.Web;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UserDefined_Wiki
{
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {

                try
                {


                    // Only the directory part of ServiceLogPath is passed, so a value such as
                    // C:\Logs\svc.log yields C:\Logs.
                    oLogger = new Logger("", "UserDefined_Wiki", "", System.IO.Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.
                        Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Only the exact strings "YES" or "Y" enable growth control; "yes" or "True"
                    // leave it off.
                    if (PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                        PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {


                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().
                            Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {

                    // Replaces any logger the try block had already created.
                    oLogger = new Logger("", "UserDefined_Wiki", "", System.IO.Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.
                        Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                }
            }

            return oLogger;
        }

    }
}
