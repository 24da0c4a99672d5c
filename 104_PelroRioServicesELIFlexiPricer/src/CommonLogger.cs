/*
 * Returns the given Logger untouched or, when it is null, builds one from the INI LOG settings. If
 * any setting read or conversion throws, it falls back to a DEBUG logger. Callers must keep the
 * returned reference, since assigning the parameter does not change their variable.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    internal class CommonLogger
    {
        internal Logger InitializeClassObject(Logger oLogger, string strUserID)
        {
            if (oLogger == null)
            {
                string strFilename = string.Empty;
                try
                {
                    // For example, at 14:05:09.123 the name starts "ELI_140509123_" and then adds
                    // the absolute value of a fresh GUID hash.
                    strFilename = "ELI_" + DateTime.Now.ToString("HHmmssfff") + "_" + Math.Abs(Guid.NewGuid().GetHashCode()).ToString();
                    // GetDirectoryName drops the last path segment, so "C:\Logs\svc.log" yields
                    // "C:\Logs".
                    oLogger = new Logger(strUserID, strFilename, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                        , false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                        , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // This is enabled only for values starting with an upper-case Y, such as
                    // "YES". A non-numeric size below throws and triggers the fallback.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO").StartsWith("Y"))
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback ignores strUserID and the configured level and format.
                    strFilename = "ELI_" + DateTime.Now.ToString("HHmmssfff") + "_" + Math.Abs(Guid.NewGuid().GetHashCode()).ToString();
                    oLogger = new Logger("", strFilename, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                       , false, "DEBUG", "INTERNAL");

                    oLogger.LogDebugMessage("Filename : " + strFilename);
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
