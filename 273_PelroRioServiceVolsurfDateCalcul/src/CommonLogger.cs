using System;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Service.VolsurfDateCalculation
{
    class CommonLogger
    {
        #region " Internal Methods "

        /// <summary>
        /// Initialize a Logger Class, or return the given one if it already exists.
        /// </summary>
        /// <param name="oLogger">Common Core Logger Class</param>
        /// <param name="strUser">User or Service that is implementing</param>
        /// <param name="CurencyPair">Part of the log file name, typically the currency pair.</param>
        /// <param name="pageWhereImplemented">System, Generic base class, Configuration or the class and function where used</param>
        internal static PelroRio.NDLib.Core.Com.Logger InitializeClassObject(PelroRio.NDLib.Core.Com.Logger oLogger, string strUser, string CurencyPair, string pageWhereImplemented)
        {
            // An existing logger is returned untouched, so a different currency pair or component
            // passed later never renames its file.
            if (oLogger == null)
            {
                string strFileName = string.Empty;

                try
                {
                    // For example, pair EURUSD and component Main give
                    // VolsurfDateCalculation_EURUSD_Main.
                    strFileName = "VolsurfDateCalculation" + "_" + CurencyPair + "_" + pageWhereImplemented;
                    oLogger = new PelroRio.NDLib.Core.Com.Logger(strUser, strFileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Growth control is on only for the exact values "YES" or "Y"; other casings
                    // such as "yes" leave the file unbounded, and a missing key reads as "NO".
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        //Keep Log File Size Under Control
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    strFileName = "VolsurfDateCalculation" + "_" + CurencyPair + "_" + pageWhereImplemented;
                    // Fallback when settings are unreadable or the size value fails to convert:
                    // same file name and folder, but level forced to DEBUG and format INTERNAL. If
                    // this constructor throws too, the exception reaches the caller.
                    oLogger = new NDLib.Core.Com.Logger(strUser, strFileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    oLogger.LogDebugMessage("Filename : " + strFileName);

                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
        #endregion
    }
}
