/*
 * Implements the watch list service contract: it loads and saves a user's default page settings
 * and reads dashboard rows for a date. Each operation creates a new database helper, passes it the
 * instance's logger, and maps the returned DataTable to a data contract array. Exceptions are
 * caught per operation and logged, then returned to the client as null or false rather than as a
 * fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EQConnectWatchListServer.Interface;
using System.IO;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;

namespace EQConnectWatchListServer.Services
{
    public class PelroRioWatchListService : IPelroRioWatchListService
    {
        private Logger logger;
        private PelroRioWatchListService()
        {
            // The logger is built once per service instance and is shared by every operation and
            // by the database helper calls.
            logger = InitializeLogger("EQWATCH");
        }

        #region "Page Settings"

        public DataContracts.Settings[] getDefaultPageSettings(string UserID)
        {
            try
            {
                DataTable dtDefaults = new DataTable();
                DBOperations.DB_PelroRioWatchListService oDP = new DBOperations.DB_PelroRioWatchListService();
                // Failures have already been logged as critical by the helper. This catch logs
                // them again under the operation name and returns null.
                return (oDP.DB_GetDefaultSettings(logger, UserID)).ToList<DataContracts.Settings>().ToArray(); ;
            }
            catch (Exception Ex)
            {
                logger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "getDefaultPageSettings -->>" + Ex.ToString());
                return null;
            }
        }

        public bool SaveDefaultPageSettings(DataContracts.Settings settings)
        {
            try
            {
                DataTable dtDefaults = new DataTable();
                DBOperations.DB_PelroRioWatchListService oDP = new DBOperations.DB_PelroRioWatchListService();
                DataTable dtSettings = new DataTable();
                // The single settings object becomes a one-row table so it can be sent as the
                // table-valued parameter.
                dtSettings = new List<DataContracts.Settings>() { settings }.ToDataTable<DataContracts.Settings>();
                oDP.DB_setDefaultSettings(logger, settings.UserID, dtSettings);

                
                // The table the procedure returns is ignored, so true only means that no exception
                // was thrown.
                return true;
            }
            catch (Exception Ex)
            {
                logger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "SaveDefaultPageSettings -->>" + Ex.ToString());
                return false;
            }
        }

        #endregion 
        #region Initialize Logger
        private Logger InitializeLogger(string appMode, string LoginID = "")
        {
            try
            {
                // Growth control is on when the value, trimmed and uppercased, starts with Y. The
                // default YES and " yes" both give true, and NO gives false.
                bool ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                // Convert.ToInt32 throws on a non-numeric value such as 1MB, which sends control
                // to the fallback logger below.
                int iMaximumSizeAllowedForLogFileInKiloBytes = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().ToUpper());
                // GetDirectoryName keeps only the folder of the configured path, so
                // D:\Logs\svc.log becomes D:\Logs.
                string ServiceLogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                string logLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string WriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                Logger oLogger = new Logger(LoginID, appMode, "", ServiceLogPath, false, logLevel, WriteLogFileFormat);
                oLogger.SetLogSizeControlParams(ControlLogFileGrowth, iMaximumSizeAllowedForLogFileInKiloBytes);
                return oLogger;
            }
            catch (Exception)
            {
                try
                {
                    // The fallback uses fixed settings: DEBUG level, size control on at 1024 KB,
                    // and mode EQWATCH_H. It reads only the log path from the INI, so one bad
                    // setting above still yields a logger.
                    Logger oLogger = new Logger("", "EQWATCH_H", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    oLogger.SetLogSizeControlParams(true, 1024);
                    return oLogger;
                }
                catch (Exception)
                {
                    // If the fallback also fails, null is returned and the instance keeps a null
                    // logger.
                    return null;
                }

            }
        }
        #endregion


        #region KYB Dashboard

        public DataContracts.KYDashboardDetails[] getKYBDashboardDetails(string Date)
        {
            try
            {
                DataTable dtDefaults = new DataTable();
                DBOperations.DB_PelroRioWatchListService oDP = new DBOperations.DB_PelroRioWatchListService();
                // Same pattern as the settings read: dashboard rows are mapped to contract
                // objects, and any failure yields null.
                return (oDP.DB_getKYBDashboardDetails(logger, Date)).ToList<DataContracts.KYDashboardDetails>().ToArray(); ;
            }
            catch (Exception Ex)
            {
                logger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "getKYBDashboardDetails -->>" + Ex.ToString());
                return null;
            }
        }
        #endregion
    }
}
