/*
 * Builds the Logger for the workflow graph service from the LOG section of the INI reader, falling
 * back to fixed settings when that setup throws.
 */
using System;
using PelroRio;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Web.Script.Serialization;

namespace PelroRio.Services.WorkflowGraph
{
    class CommonLogger
    {
        /// <summary>
        /// Returns a non-null logger unchanged, so a caller can pass its field and store the result
        /// back.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if(oLogger == null)
            {
                try
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "WorkflowGraph", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // ability to set the log file growth control parameters
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // Size control turns on only for exact YES or Y; the kilobyte limit
                        // defaults to 1024.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure above, such as a non-numeric limit, gives DEBUG level and
                    // INTERNAL format.
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "WorkflowGraph", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else {
                return oLogger;
            }
        }
    }
}
