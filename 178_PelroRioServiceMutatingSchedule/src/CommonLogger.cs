using System;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;

namespace PelroRio.Service.MutatingSchedule
{
#region Logger

    /// <summary>
    /// Builds the per-instance logger from the LOG section of the ini file.
    /// </summary>
    class CommonLogger
    {
        /// <summary>
        /// Method to initialize Log method for classes 
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            // An existing logger is returned unchanged, so a second call never replaces it.
            if (null == oLogger)
            {
                // Any failure reading the ini settings falls back to a DEBUG logger with INTERNAL
                // format at the same log path.
                try
                {
                    //To get log file details from Ini File
                    oLogger = new NDLib.Core.Com.Logger
                        ("",
                        "MutatingSchedule",
                        "",
                         Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    //if properties set in ini file to control log file growth, set it
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                                PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        {
                            //set max size of lof file in kb
                            oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                        }

                    return oLogger;
                }
                catch (Exception exp)
                {
                    // This retry reads ServiceLogPath again, so if that read was what failed it
                    // throws out of this method.
                    oLogger = new NDLib.Core.Com.Logger("", "MutatingSchedule", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
                else
                return oLogger;
            
            }
    }
#endregion Logger
}
