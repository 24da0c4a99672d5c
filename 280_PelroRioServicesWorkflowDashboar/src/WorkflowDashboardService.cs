/*
 * Exposes the workflow dashboard operations of IWorkflowDashboard: each one logs, asks
 * WorkflowDashboardDB for a DataTable and turns its rows into an array of data contracts. The
 * constructor builds one logger from the LOG section of the INI settings and passes it to the DB
 * layer, so both share it. An empty table yields null rather than an empty array. Any exception is
 * logged and rethrown wrapped in PelroRioServiceException.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using FinIQSVCLIBUTIL = PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.WorkflowDashboard
{
    public class WorkflowDashboardService : IWorkflowDashboard
    {
        private Logger oLogger;
        private WorkflowDashboardDB oDB;
        /// <summary>
        /// The logger must exist before the DB layer is built, since WorkflowDashboardDB keeps the
        /// reference it is given.
        /// </summary>
        public WorkflowDashboardService()
        {
            oLogger = InitializeLogger("WorkflowDashboard", "SYSTEM");
            oDB = new WorkflowDashboardDB(oLogger);
        }
        /// <summary>
        /// Sets the oLogger field as well as returning it. Reads path, level and file format from
        /// the LOG section; if anything in that throws, the catch builds a fallback logger with
        /// DEBUG level and INTERNAL format.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            try
            {
                oLogger = new Logger(
                       LoginId,
                       "WorkbenchMetaData",
                       EntityName,
                       System.IO.Path.GetDirectoryName(FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                       false,
                       FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                       FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Growth control turns on only for the exact strings YES or Y; a missing key
                // defaults to NO and leaves it off.
                if (FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric size, which sends control to the
                    // catch and replaces the logger built above with the fallback one.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                oLogger = new Logger(
                       LoginId,
                       "WorkbenchMetaData",
                       EntityName,
                       System.IO.Path.GetDirectoryName(FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                       false,
                       "DEBUG",
                       "INTERNAL");
                if (FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps a bad size from failing again here: a value of abc gives 1024
                    // KB, while 2048 gives 2048.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(FinIQSVCLIBUTIL.PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the procedure gives no rows, so callers must
        /// check for null.
        /// </summary>
        public DC_getWFCount[] getTokenData(string fromDate, string toDate, string loginId, string entityId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getTokenData' inside FUNCTION: getTokenData");
                dt = oDB.DB_getTokenData(fromDate, toDate, loginId, entityId);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_getWFCount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getTokenData' FUNCTION ");
                // A FaultException thrown by the DB layer is caught here as well and wrapped
                // again, so callers see PelroRioServiceException, not the plain fault.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getTokenData' inside FUNCTION: getTokenData");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Goes through DB_getWFName, so its result has the same shape as that of getTokenData,
        /// including null on no rows.
        /// </summary>
        public DC_getWFCount[] getWFName(string fromDate, string toDate, string loginId, string entityId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getWFName' inside FUNCTION: getWFName");
                dt = oDB.DB_getWFName(fromDate, toDate, loginId, entityId);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_getWFCount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getWFName' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getWFName' inside FUNCTION: getWFName");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Queue-level counts for one workflow id; each row becomes a DC_getQueueCount, and no rows
        /// gives null.
        /// </summary>
        public DC_getQueueCount[] getWFTokenList(string fromDate, string toDate, string loginId, string entityId, string wfId)
        {
            // The empty table assigned here is always replaced by the DB call's result before it
            // is read.
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getWFTokenList' inside FUNCTION: getWFTokenList");
                dt = oDB.DB_getWFTokenList(fromDate, toDate, loginId, entityId, wfId);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_getQueueCount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getWFTokenList' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getWFTokenList' inside FUNCTION: getWFTokenList");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
