/*
 * Creates the logger used across the service, configured from the LOG section of the INI reader. A
 * logger that already exists is returned as is. A new one writes to a file named after the base
 * name plus an optional message ID. If any step of the setup throws, a plain logger at DEBUG level
 * is built in its place.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    internal class CommonLogger
    {
        internal static Logger InitializeClassObject(Logger oLogger, String MessageID = "", String fileName = "EmailPreProcessor")
        {
            // A non-null logger comes back unchanged, so its file stays named for the first
            // message ID it was created with.
            if ((object)oLogger == (object)null)
            {
                try
                {
                    
                    // For example, MessageID "M42" gives "EmailPreProcessor_M42", while an empty
                    // MessageID keeps "EmailPreProcessor".
                    fileName = string.IsNullOrEmpty(MessageID) ? fileName : fileName + "_" + MessageID;

                    oLogger = new Logger("SYSTEM", fileName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The match is exact and case-sensitive, so only "YES" or "Y" turns on size
                    // control; "yes" leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size makes Convert.ToInt32 throw, which sends control to
                        // the fallback logger.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    oLogger = new Logger("SYSTEM", fileName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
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
