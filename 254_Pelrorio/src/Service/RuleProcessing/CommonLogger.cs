/*
 * Builds the rule-processing logger from the LOG section of the INI settings, with optional size
 * control. If reading or applying those settings throws, it falls back to a DEBUG logger that uses
 * the INTERNAL file format.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace PelroRio.Service.RuleProcessing
{
    class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            // An existing logger is returned unchanged, so settings are read only for a null
            // argument.
            if (oLogger == null)
            {
                // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so the
                // setting names a file; for example, Logs\svc.log gives Logs.
                try
                {
                    //Assigning data for logger
                    oLogger = new Logger("", "RuleProcessing", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    //If we want to control the log file growth set the following.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    {
                        // Size control turns on only for the exact upper-case text YES or Y, with
                        // a limit that defaults to 1024 KB. A non-numeric limit makes
                        // Convert.ToInt32 throw, which leads to the fallback logger below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "RuleProcessing", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false, "DEBUG", "INTERNAL");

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
