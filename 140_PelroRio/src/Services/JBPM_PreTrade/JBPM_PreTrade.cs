/*
 * WCF implementation of the pre-trade contract. Each operation except GetINIParams first makes
 * sure a logger exists, built from the request's audit user and log path plus the Log section of
 * the INI file. It then creates a DB_JBPM_PreTrade, delegates one database call to it and shapes
 * the result for the wire. Failures are logged and rethrown as PelroRioServiceException. The
 * logger sits in an instance field and is reused by later calls on the same instance.
 */
using System;
using System.Data;
using System.Linq;




using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;

using PelroRio.NDLib.Core.ExtendedMethods;

using System.ServiceModel;
using System.ServiceModel.Description;

using PelroRio.DataContracts.JBPM_PreTrade;

namespace PelroRio.Services.JBPM_PreTrade
{
    public class JBPM_PreTrade : IJBPM_PreTrade
    {

        #region "Private Members"
        /// <summary>
        /// Replaced with a new data-access object on every operation.
        /// </summary>
        private DB_JBPM_PreTrade obj = null;
        /// <summary>
        /// Created by the first operation that needs it and then reused. Later calls on the same
        /// instance therefore log under the first request's user and path, not their own.
        /// </summary>
        private InterfaceLogger oLogger = null;
        #endregion

        #region "FUNCTIONAL"
        public bool SaveCounterpartyDetails(JBPM_PreTradeReq preTradeRequest, PreTradeResponse preTradeResponse, string murexCode)
        {
            try
            {
                // GetLogger receives JBPM_PreTrade as the app mode and SOLAR as the entity name,
                // with debug forcing off.
                if (oLogger == null) { oLogger = GetLogger(preTradeRequest.AuditInfo.AuditActionBy, "JBPM_PreTrade", "SOLAR", preTradeRequest.AuditInfo.LogFilePath, false); }

                oLogger.WriteMethodBeginDebugSymbol();
                obj = new DB_JBPM_PreTrade();
                // The database call's boolean result is ignored; this returns true whenever no
                // exception was thrown.
                obj.DB_SaveCounterpartyDetails(preTradeResponse, murexCode, oLogger);
                return true;
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in SaveCounterpartyDetails. Error message: {0}", Ex.Message));
                }

                // Clients receive the innermost exception's message, e.g. the SQL error text
                // rather than a wrapper's.
                throw new PelroRioServiceException(Ex, Ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public DC_INTMAPDetails[] Get_JBPMPreTrade_TemplateMapping(JBPM_PreTradeReq preTradeRequest, string TemplateCode, string EventCode, string ProductCode, long EntityID)
        {
            try
            {
                if (oLogger == null) { oLogger = GetLogger(preTradeRequest.AuditInfo.AuditActionBy, "JBPM_PreTrade", "SOLAR", preTradeRequest.AuditInfo.LogFilePath, false); }

                oLogger.WriteMethodBeginDebugSymbol();
                obj = new DB_JBPM_PreTrade();

                // The DataTable becomes contract objects through the generic ToList extension
                // imported from the ExtendedMethods namespace. The list is then copied to an array
                // for the wire.
                return obj.DB_Get_JBPMPreTrade_TemplateMapping(TemplateCode, EventCode, ProductCode, EntityID, oLogger).ToList<DC_INTMAPDetails>().ToArray();               
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in Get_JBPMPreTrade_TemplateMapping. Error message: {0}", Ex.Message));
                }

                throw new PelroRioServiceException(Ex, Ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public string[] GetCounterpartyDetailsList(JBPM_PreTradeReq preTradeRequest)
        {
            try
            {
                if (oLogger == null) { oLogger = GetLogger(preTradeRequest.AuditInfo.AuditActionBy, "JBPM_PreTrade", "SOLAR", preTradeRequest.AuditInfo.LogFilePath, false); }

                oLogger.WriteMethodBeginDebugSymbol();
                obj = new DB_JBPM_PreTrade();
                DataTable dtNEWIRDData = new DataTable();

               dtNEWIRDData=obj.DB_GetCounterpartyDetails_FromClientSetup(oLogger);


                // Null from the data layer means no rows. It is forwarded to the client as a null
                // array, not an empty one.
                if (dtNEWIRDData != null && dtNEWIRDData.Rows.Count > 0)
                {
                    // Projects only the MurexCode column. For example, rows holding A and B yield
                    // ["A", "B"], and a DBNull cell becomes a null element.
                    return dtNEWIRDData.AsEnumerable().Select(r => r.Field<string>("MurexCode")).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in GetMurexCodesList. Error message: {0}", Ex.Message));
                }

                // Here the fault carries the fixed text JBPM_PreTrade as its second argument
                // instead of the error message, as in GetJBPM_PreTrade_ApiKey.
                throw new PelroRioServiceException(Ex, "JBPM_PreTrade");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Needs no request or logger, because the INIParameters constructor reads the INI file
        /// itself. Any failure is wrapped without being logged.
        /// </summary>
        public INIParameters GetINIParams()
        {
            try
            {
                return new INIParameters();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        public string GetJBPM_PreTrade_ApiKey(JBPM_PreTradeReq preTradeRequest)
        {
            try
            {
                if (oLogger == null) { oLogger = GetLogger(preTradeRequest.AuditInfo.AuditActionBy, "JBPM_PreTrade", "SOLAR", preTradeRequest.AuditInfo.LogFilePath, false); }

                oLogger.WriteMethodBeginDebugSymbol();
                obj = new DB_JBPM_PreTrade();

                // Returns the key string read by the data layer unchanged.
                return obj.DB_GetJBPM_PreTrade_ApiKey(oLogger);                
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in GetJBPM_PreTrade_ApiKey. Error message: {0}", Ex.Message));
                }

                throw new PelroRioServiceException(Ex, "JBPM_PreTrade");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #region "Logger Related"
        /// <summary>
        /// Builds a logger for one user and log directory. Empty user, app mode or entity name get
        /// the defaults NOUSR, NONUI and SYS. A log path that is empty or not an existing directory
        /// is replaced by the INI ServiceLogPath, which itself defaults to the temp folder. Level,
        /// format, growth control and size limit come from the Log section of the INI file.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserId, string AppMode, string EntityName, string LogFilePath, bool DebugIsON)
        {
            InterfaceLogger oNewLogger = null;
            try
            {
                if (string.IsNullOrEmpty(AppMode)) { AppMode = "NONUI"; }
                if (string.IsNullOrEmpty(UserId)) { UserId = "NOUSR"; }
                if (string.IsNullOrEmpty(EntityName)) { EntityName = "SYS"; }
                if (string.IsNullOrEmpty(LogFilePath) || !System.IO.Directory.Exists(LogFilePath))
                {
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log",
                       "ServiceLogPath", System.IO.Path.GetTempPath());
                }

                string strLogLevel = PELRORIO_INI_READER.Instance().Read("Log",
                                "LogLevel", "");
                string strLogFormat = PELRORIO_INI_READER.Instance().Read("Log",
                              "WriteLogFileFormat", "");
                bool blnLogGrowthControlled =
                          PELRORIO_INI_READER.Instance().Read("Log",
                          "ControlLogFileGroth", "Y").Trim().StartsWith("Y");
                // Convert.ToInt32 throws on a non-numeric value such as "1MB", which sends control
                // to the catch and the default logger.
                int MaximumSizeAllowedForLogFileInKiloBytes = Convert.ToInt32
                          (PELRORIO_INI_READER.Instance().Read("Log",
                          "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                oNewLogger = new InterfaceLogger(UserId, EntityName, AppMode, LogFilePath,
                   strLogLevel, strLogFormat, blnLogGrowthControlled,
                    MaximumSizeAllowedForLogFileInKiloBytes);
                return oNewLogger;
            }
            catch (Exception Ex)
            {
                // The fallback gets the parameters as already defaulted above. For example, an
                // empty UserId arrives as NOUSR when the failure came after that step.
                oNewLogger = GetDefaultLogger(UserId, EntityName, AppMode, LogFilePath);
                return oNewLogger;
            }
            finally
            {
                // Runs after either return; when DebugIsON is set, the logger is forced to debug
                // level. Every caller here passes false.
                if (DebugIsON)
                {
                    if (oNewLogger != null)
                    { oNewLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log; }
                }
            }

        }
        /// <summary>
        /// Hard-coded settings used when the INI-driven logger cannot be built: DEBUG level,
        /// INTERNAL format, growth control on and a 1024 KB limit.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName,
                               string AppMode, string LogDirectoryPath)
        {
            string strLogLevel = "DEBUG";
            string strLogFormat = "INTERNAL";
            bool blnLogGrowthControlled = true;
            int MaximumSizeAllowedForLogFileInKiloBytes = 1024;

            return new InterfaceLogger(UserID, EntityName, AppMode,
              LogDirectoryPath, strLogLevel, strLogFormat,
              blnLogGrowthControlled, MaximumSizeAllowedForLogFileInKiloBytes);
        }
        #endregion
        #endregion
    }

    #region "Logger Related"
    /// <summary>
    /// Logger subclass that hands AppMode before EntityName to the base constructor, the reverse of
    /// its own parameter order. It then applies the growth-control flag and size limit through
    /// SetLogSizeControlParams.
    /// </summary>
    internal class InterfaceLogger : Logger
    {
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath,
            string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes)
            : base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
    }
    #endregion
}
