/*
 * Exposes the limit-order expiry status update as a service operation and forwards each call to
 * the database layer. Construction runs the setup routine. It builds a logger from the INI LOG
 * settings, then creates a DB_LimitOrderExpiry that shares that logger. Each object is created
 * only if its field is still null. Failures in the operation or in setup are rethrown wrapped in
 * PelroRioServiceException. Helper methods work out the caller's address for the logger and report
 * job start and completion to a system monitor. The start report stores the request that the end
 * report reuses.
 */
using PelroRio.DataContracts.SystemMonitor;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.LimitOrderExpiry.DB_Provider;
using PelroRio.Services.LimitOrderExpiry.DataContarct;
using PelroRio.Services.LimitOrderExpiry.ServiceContract;
using PelroRio.Services.SystemMonitor;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;

namespace PelroRio.Services.LimitOrderExpiry.Service
{
    public class FXLimitOrderExpiry : IFXLimitOrderExpiry
    {
        /// <summary>
        /// Value that getClientIPAddress returns when the remote endpoint cannot be read, used only
        /// when it is non-empty.
        /// </summary>
        string strLoginID = string.Empty;

        SystemMonitorService oSystemMonitorService = null;
        /// <summary>
        /// Filled by RegisterServiceStart and reused by RegisterServiceEnd, so the completion
        /// report carries the same job code, login and entity. If End runs before Start it reads
        /// null, and the error is logged.
        /// </summary>
        SystemMonitorResuestDTO oMonitorRequest = null;
        SystemMonitorResponseDTO oMonitorResponse = null;


        Logger oLogger = null;

        #region DB_Method
        DB_LimitOrderExpiry oDB_Class = null;
        #endregion

        public FXLimitOrderExpiry()
        {
            PelroRio_FXLimitOrderExpiry_Main();
        }

       /// <summary>
       /// Returns the database layer's row-count text unchanged. The exception that layer has
       /// already wrapped is wrapped again in PelroRioServiceException.
       /// </summary>
       public string Get_FXOrderExpiryStatusUpdate(DC_LimitOrderExpiry arrayobj)
        {
            try
            {
               
                return oDB_Class.DB_FXOrderExpiryStatusUpdate(arrayobj);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
          
        }

        

        #region Local Functions
        /// <summary>
        /// Creates the logger only when none exists yet, the same way as the first step of
        /// PelroRio_FXLimitOrderExpiry_Main.
        /// </summary>
        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                InitLogger(ref oLogger, "FXReconReport_Service");
            }
        }

    
     


    

        /// <summary>
        /// The logger must be built first, because the DB class receives it in its constructor. The
        /// null checks make repeated calls harmless.
        /// </summary>
        private void PelroRio_FXLimitOrderExpiry_Main()
        {
            try
            {
                if (oLogger == null)
                {
                    InitLogger(ref oLogger, "FXReconReport_Service");
                }

                if (oDB_Class == null)
                {
                oDB_Class = new DB_LimitOrderExpiry(oLogger);
                }



            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
          
        }

        private void InitLogger(ref Logger objLogger, string ServiceName)
        {
            try
            {
                objLogger = new Logger(getClientIPAddress(), ServiceName, "",
                                        System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
                                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                // The comparison is case-sensitive: only exactly YES or Y turns on size control,
                // and the default NO leaves it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                    PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // The limit defaults to 1024 kilobytes. A non-numeric value makes
                    // Convert.ToInt32 throw, which sends control to the fallback logger below.
                    objLogger.SetLogSizeControlParams(true,
                            Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
            }
            catch (Exception ex)
            {
                // Any failure in reading the settings or parsing the size limit lands here. The
                // logger is replaced with one using DEBUG level and INTERNAL format, with no size
                // control. The log path is read again here, so a failure in that read propagates
                // to the caller.
                objLogger = new Logger(getClientIPAddress(), ServiceName, "",
                                        System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
                                        "DEBUG",
                                        "INTERNAL");

            }

        }

        private String getClientIPAddress()
        {

            #region On success return client machine's ip address
            try
            {
                // Strips colons and percent signs from the remote address. For example, fe80::1%3
                // becomes fe8013, while an IPv4 address stays unchanged.
                return ((RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address
                                               .Replace(":", "").Replace("%", "");
            }
            #endregion

            #region On failure return login ID itself if you find any
            catch (Exception ex)
            {
                // Reached whenever the current operation context or its remote endpoint property
                // is missing.
                if (!string.IsNullOrEmpty(strLoginID))
                {
                    return strLoginID;
                }

                return string.Empty;
            }
            #endregion

            finally
            {

            }

        }

        /// <summary>
        /// Reports the job start with type ONLINE and keeps the monitor service and request in
        /// fields for RegisterServiceEnd. Failures and incomplete responses are logged, not thrown,
        /// so monitoring problems never stop the caller.
        /// </summary>
        private void RegisterServiceStart(string JobCode, string LoginId, long EntityId)
        {
            try
            {
                oSystemMonitorService = new Services.SystemMonitor.SystemMonitorService();
                oMonitorRequest = new DataContracts.SystemMonitor.SystemMonitorResuestDTO();

                oMonitorRequest.JobCode = JobCode;
                oMonitorRequest.JobType = "ONLINE";
                oMonitorRequest.LoginId = LoginId;
                oMonitorRequest.EntityId = EntityId;

                oMonitorResponse = oSystemMonitorService.RegisterServiceStart(oMonitorRequest);
                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogWarningMessage(oMonitorResponse.FailureReason);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service start : " + ex.GetBaseException().Message);
            }
        }

        private void RegisterServiceEnd(DataContracts.SystemMonitor.JobStatus oStatus)
        {
            try
            {

                // Only the status changes here; the rest of the request is what
                // RegisterServiceStart filled in.
                oMonitorRequest.Status = oStatus;

                oMonitorResponse = oSystemMonitorService.RegisterServiceComplete(oMonitorRequest);
                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogWarningMessage(oMonitorResponse.FailureReason);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service end : " + ex.GetBaseException().Message);
            }
        }
        #endregion

    }
}
