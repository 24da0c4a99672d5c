/*
 * Builds a Logger for "RMW" from the LOG section of the INI settings, or hands back the caller's
 * existing one. A null argument is replaced by a new instance and a non-null one is returned
 * unchanged. If building from the configured values throws, a fallback logger with fixed settings
 * is returned instead.
 */
using System; using PelroRio.NDLib.Core.Com; 
using PelroRio.SVCLib.Core.Util;
using System.IO;

namespace PelroRio.Services.RMW_SYVORIX
{
    class CommonLogger
    {
        //LOG 파일 셋팅
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (null == oLogger)
            {
                try
                {
                    // ServiceLogPath is passed through Path.GetDirectoryName, so only its folder
                    // is used; for example, "C:\Logs\svc.log" gives "C:\Logs".
                    oLogger = new Logger(""
                                         , "RMW"
                                        , ""
                                        , Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                        false
                                        , PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                                        , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""
                                        ));
                    // 로그파일 크기 감시
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The limit defaults to 1024 KB. A non-numeric value makes Convert.ToInt32
                        // throw, which sends control to the catch block and its fallback logger.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback keeps the configured folder but fixes the level to DEBUG and
                    // the format to INTERNAL.
                    oLogger = new Logger(""
                                        , "RMW"
                                        , ""
                                        , Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                        false
                                        , "DEBUG"
                                        , "INTERNAL"
                                        );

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
