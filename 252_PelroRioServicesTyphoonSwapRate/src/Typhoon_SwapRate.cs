/*
 * Implements the swap rate service operations by pairing a lazily built file logger with a fresh
 * data-access object on each call. Each operation creates the logger on first use from the
 * request's audit user and log path, marks entry and exit, delegates to the data layer, and turns
 * the DataTable or scalar it gets back into the contract type. Failures are logged and rethrown as
 * PelroRioServiceException. GetINIParams stands apart: it uses no logger and only returns the log
 * settings read from the INI file.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using PelroRio.DataContracts.Typhoon_SwapRate;
using System.IO;
using System.Linq;

namespace PelroRio.Services.Typhoon_SwapRate
{
    public class Typhoon_SwapRate : ITyphoon_SwapRate
    {
        #region "Private Variables"

        private DB_Typhoon_SwapRate obj;
        /// <summary>
        /// Built by the first operation that runs on this instance and reused afterward, so its
        /// user and log path come from that first request.
        /// </summary>
        private InterfaceLogger oLogger;

        #endregion

        #region "Public methods"

        /// <summary>  
        /// Saves the counterparty details.  
        /// </summary>  
        /// <param name="SwapRateRequest">The swap rate request.</param>  
        /// <param name="swapRateResponses">The swap rate responses.</param> 
        /// <returns>true when the swap rates were saved</returns>        
        public bool SaveCounterpartyDetails(Typhoon_SwapRateReq SwapRateRequest, SwapRateResponse[] swapRateResponses)
        {
            try
            {
                // Arguments are positional, so the logger gets "Typhoon_SwapRate" as AppMode and
                // "SOLAR" as EntityName.
                if (oLogger == null)
                    oLogger = GetLogger(SwapRateRequest.AuditInfo.AuditActionBy, "Typhoon_SwapRate", "SOLAR", SwapRateRequest.AuditInfo.LogFilePath, false);

                oLogger.WriteMethodBeginDebugSymbol();

                obj = new DB_Typhoon_SwapRate();
                // The response array becomes a DataTable for the table parameter. The data layer's
                // bool is not checked, so returning true here means only that no exception was
                // raised.
                obj.DB_SaveCounterpartyDetails(swapRateResponses.ToDataTable<SwapRateResponse>(), oLogger);

                return true;
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in SaveCounterpartyDetails. Error message: {0}", ex.Message));

                // GetBaseException yields the innermost exception's message, for example the
                // database error rather than the text of a wrapping exception.
                throw new PelroRioServiceException(ex, ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_INTMAPDetails[] Get_TyphoonSwapRate_TemplateMapping(Typhoon_SwapRateReq SwapRateRequest, string TemplateCode, string EventCode, string ProductCode, long EntityID)
        {
            try
            {
                if (oLogger == null)
                    oLogger = GetLogger(SwapRateRequest.AuditInfo.AuditActionBy, "Typhoon_SwapRate", "SOLAR", SwapRateRequest.AuditInfo.LogFilePath, false);

                oLogger.WriteMethodBeginDebugSymbol();

                obj = new DB_Typhoon_SwapRate();

                // Only the separate TemplateCode, EventCode, ProductCode and EntityID arguments
                // reach the query; the request object supplies just the logging details. The rows
                // are converted to DC_INTMAPDetails through the ToList extension.
                return obj.DB_Get_TyphoonSwapRate_TemplateMapping(TemplateCode, EventCode, ProductCode, EntityID, oLogger).ToList<DC_INTMAPDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in Get_TyphoonSwapRate_TemplateMapping. Error message: {0}", ex.Message));

                throw new PelroRioServiceException(ex, ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public string[] GetSwapRateGeneratorList(Typhoon_SwapRateReq SwapRateRequest)
        {
            try
            {
                if (oLogger == null)
                    oLogger = GetLogger(SwapRateRequest.AuditInfo.AuditActionBy, "Typhoon_SwapRate", "SOLAR", SwapRateRequest.AuditInfo.LogFilePath, false);

                oLogger.WriteMethodBeginDebugSymbol();

                obj = new DB_Typhoon_SwapRate();

                DataTable dt = new DataTable();
                dt = obj.DB_GetSwapRateGenerator_CommonData(oLogger);
                // The data layer already returns null for an empty result, so this check covers
                // both null and zero rows, and the method returns null for either.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Reads the Generator column of each row; a DBNull value becomes a null entry
                    // in the array.
                    return (
                        from r in dt.AsEnumerable()
                        select r.Field<string>("Generator")).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in GetSwapRateGeneratorList. Error message: {0}", ex.Message));

                // Unlike the save and mapping calls, this one wraps the exception with the service
                // name instead of the base exception's message.
                throw new PelroRioServiceException(ex, "Typhoon_SwapRate");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public INIParameters GetINIParams()
        {
            try
            {
                // The INIParameters constructor reads each log setting from the INI file,
                // supplying its own defaults.
                return new INIParameters();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        ///  Get Typhoon SwapRate ApiKey
        /// </summary>
        /// <param name="SwapRateRequest"></param>
        /// <returns>string</returns>
        public string GetTyphoon_SwapRate_ApiKey(Typhoon_SwapRateReq SwapRateRequest)
        {
            try
            {
                if (oLogger == null)
                    oLogger = GetLogger(SwapRateRequest.AuditInfo.AuditActionBy, "Typhoon_SwapRate", "SOLAR", SwapRateRequest.AuditInfo.LogFilePath, false);

                oLogger.WriteMethodBeginDebugSymbol();

                obj = new DB_Typhoon_SwapRate();
                return obj.DB_GetTyphoon_SwapRate_ApiKey(oLogger);
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in GetTyphoon_SwapRate_ApiKey. Error message: {0}", ex.Message));

                throw new PelroRioServiceException(ex, "Typhoon_SwapRate");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// Builds the logger from INI settings after filling in blanks. An empty AppMode, user or
        /// entity becomes "NONUI", "NOUSR" or "SYS". An empty or nonexistent log directory is
        /// replaced by the INI ServiceLogPath, whose default is the system temp path.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserId, string AppMode, string EntityName, string LogFilePath, bool DebugIsON)
        {
            InterfaceLogger oInterfaceLogger = null;
            try
            {
                if ((AppMode == null || AppMode.Equals(string.Empty)))
                    AppMode = "NONUI";

                if (UserId == null || UserId.Equals(string.Empty))
                    UserId = "NOUSR";

                if (EntityName == null || EntityName.Equals(string.Empty))
                    EntityName = "SYS";

                // Directory.Exists returns false for null, so a null path is also replaced.
                if (LogFilePath == string.Empty || !Directory.Exists(LogFilePath))
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                string LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string WriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                bool LogGrowthIsControlled = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGroth", "Y")
                                                                                            .Trim().StartsWith("Y");
                // Convert.ToInt32 throws on a non-numeric value such as "1MB", which sends control
                // to the catch and the default logger.
                int FileSizeLimitInKiloBytes = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                oInterfaceLogger = new InterfaceLogger(UserId, EntityName, AppMode, LogFilePath, LogLevel, WriteLogFileFormat, LogGrowthIsControlled, FileSizeLimitInKiloBytes);

            }
            catch (Exception)
            {
                // Uses the locals as they were already filled in before the failure, with fixed
                // settings: DEBUG level, INTERNAL format, growth controlled and a 1024 KB limit.
                oInterfaceLogger = GetDefaultLogger(UserId, EntityName, AppMode, LogFilePath);
            }
            finally
            {
                // Forces the debug level only when requested; every caller in this class passes
                // false, so their levels come from the INI file or the defaults.
                if (DebugIsON && oInterfaceLogger != null) oInterfaceLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            }

            return oInterfaceLogger;
        }

        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            string LogLevel = "DEBUG";
            string WriteLogFileFormat = "INTERNAL";
            bool LogGrowthIsControlled = true;
            int FileSizeLimitInKiloBytes = 1024;

            var oLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, LogLevel, WriteLogFileFormat, LogGrowthIsControlled, FileSizeLimitInKiloBytes);
            return oLogger;
        }

        #endregion
    }
}
