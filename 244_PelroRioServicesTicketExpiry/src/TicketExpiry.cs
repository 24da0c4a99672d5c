/*
 * Implements the WCF ticket expiry service: each instance sets up a logger, then ExpiryTickets
 * hands the trade date to the database layer and turns the first column of every returned row into
 * an int array. Exceptions are logged and the caller gets null instead of a fault. The log folder
 * comes from the INI file's LOG section, with a path relative to the working directory as the
 * fallback.
 */
using System;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.TicketExpiry.DBProvider;

namespace PelroRio.Services.TicketExpiry
{
  public  class TicketExpiry : ITicketExpiry
    {
        Logger logger;
        private readonly DB_TicketExpiry oDB;

        public TicketExpiry()
        {
            // The system name carries the construction date in the current culture's short date
            // format.
            logger = InitilizeLogger("TicketExpiry_" + System.DateTime.Now.ToShortDateString());
            oDB = new DBProvider.DB_TicketExpiry();
        }


        public  int[] ExpiryTickets(string tradeDate)
        {
            try
            {
              var ids= oDB.ExpiryTickets(tradeDate);
                if (ids.Rows.Count > 0)
                {

                    int[] val = new int[ids.Rows.Count];
                    for (int i = 0; i < ids.Rows.Count; i++)
                    {
                        // Parses the first column's text; a DBNull value gives an empty string, so
                        // int.Parse throws and the catch returns null for the whole call.
                        val[i] = int.Parse(ids.Rows[i][0].ToString());

                    }
                    return val;
                }

                // An empty result also yields null, the same value returned on error.
                return null;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Besides returning the logger, this assigns the logger field directly.
        /// </summary>
        private Logger InitilizeLogger(string SystemName, string LoginId = "")
        {
            // Start this way so that if things fail, it will use the back up path
            string LogPath = System.IO.Path.Combine(Directory.GetParent(Directory.GetCurrentDirectory()).FullName, "..");

            // The base is the working directory's parent joined with "..", and a Logs subfolder
            // there is used when it exists.
            if (Directory.Exists(System.IO.Path.Combine(LogPath, "Logs")))
            {
                LogPath = System.IO.Path.Combine(LogPath, "Logs");
            }

            try
            {
                // Only the directory part of ServiceLogPath is used, and it replaces the fallback
                // only when it names an existing folder.
                string DirectoryPath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                if (!string.IsNullOrEmpty(DirectoryPath) && Directory.Exists(DirectoryPath))
                {
                    LogPath = DirectoryPath;
                }

                logger = new Logger(LoginId, SystemName, "", LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                // Size control turns on when ControlLogFileGrowth is exactly "YES"
                // (case-sensitive) or LogLevel is "Y".
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "No") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric limit, which moves control to the
                    // catch block, where the logger is rebuilt.
                    logger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
            }

            catch (Exception)
            {
                // The fallback logger uses a fixed Debug level, Internal format and whatever
                // folder was chosen before the failure.
                logger = new Logger(LoginId, SystemName, "", LogPath, false, "Debug", "Internal");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "No") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "NO") == "Y")
                {
                    int maxSizeKb;
                    // Here a non-numeric limit falls back to 1024 KB through TryParse instead of
                    // throwing.
                    logger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

            }

            return logger;
        }

    }
}
