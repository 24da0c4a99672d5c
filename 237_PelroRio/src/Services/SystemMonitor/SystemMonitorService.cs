/*
 * Exposes the system monitor operations. Job start, complete and heartbeat calls record events
 * through usp_SystemMonitorJobDetails, while the other operations read or update
 * System_Monitor_Master and the status data for an entity. Every database call goes through the
 * single DB_SystemMonitor held by the service, and most operations wrap failures in
 * PelroRioServiceException. Start and complete calls first write a Windows event log entry when
 * the entity's setting allows it, then call the database, so a failure in the event log step stops
 * the database call. InitializeClientLogger returns the LOG settings of the service INI to
 * clients.
 */
using System;
using System.Diagnostics;
using System.Text;
using PelroRio.DataContracts.SystemMonitor;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.SystemMonitor
{
    public class SystemMonitorService : ISystemMonitorService
    {
        /// <summary>
        /// This one helper, created in the constructor, is shared by every operation, along with
        /// the helper's own shared fields.
        /// </summary>
        DB_SystemMonitor oDBClass;

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemMonitorService()
        {
            try
            {
                oDBClass = new DB_SystemMonitor();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The method tracks the service start time
        /// </summary>
        /// <param name="oRequest"></param>
        /// <returns></returns>
        public SystemMonitorResponseDTO RegisterServiceStart(SystemMonitorResuestDTO oRequest)
        {
            try
            {

                // The event log entry is written before the database call, so an exception here
                // means no start is recorded in the database.
                RegisterWindowsEventLog(oRequest, GlobalInternalMethods.SystemMonitoringAction.START);
                return oDBClass.DB_GetJobDetails(oRequest, "START");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// The method tracks the service complete time
        /// </summary>
        /// <param name="oRequest"></param>
        /// <returns></returns>
        public SystemMonitorResponseDTO RegisterServiceComplete(SystemMonitorResuestDTO oRequest)
        {
            try
            {
                RegisterWindowsEventLog(oRequest, GlobalInternalMethods.SystemMonitoringAction.COMPLETE);
                return oDBClass.DB_GetJobDetails(oRequest, "COMPLETE");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The method tracks the service heartbeat
        /// </summary>
        /// <param name="oRequest"></param>
        public void RegisterServiceHeartbeat(SystemMonitorResuestDTO oRequest)
        {
            try
            {
                // The response from the procedure is discarded. Heartbeats write no event log
                // entry.
                oDBClass.DB_GetJobDetails(oRequest, "HeartBeat");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get System monitor master data
        /// </summary>
        /// <param name="EntityId"></param>
        /// <returns></returns>
        public SystemMonitorMasterDTO[] GetSystemMonitorMasterData(long EntityId)
        {
            try
            {
               
                // The table's rows are converted into DTOs. Without a search string, all of the
                // entity's master rows come back.
                return oDBClass.DB_GetSystemMonitorMasterData(EntityId).ToList<SystemMonitorMasterDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public SystemMonitorMasterDTO[] GetSystemMonitorMasterData_bySearch(long EntityId, string JobcodeSearch)
        {
            try
            {

                // An empty search string behaves like GetSystemMonitorMasterData and returns every
                // row for the entity.
                return oDBClass.DB_GetSystemMonitorMasterData(EntityId, JobcodeSearch).ToList<SystemMonitorMasterDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #region "Update System Monitor Master"

        /// <summary>
        /// Updates the rows one by one and stops at the first update that reports false, returning
        /// false. Rows updated before that point are not rolled back here. An empty array returns
        /// false, because result is set only when an update succeeds.
        /// </summary>
        public bool Update_System_Monitor_Master(SystemMonitorMasterDTO[] oSystemMonitorMasterDTO)
        {
            int i;
            bool result = false;
            string ActiveYN = "0";

           

            try
            {
                for (i = 0; i <= oSystemMonitorMasterDTO.Length-1; i++)
                    {
                    
                    // A null Active_YN fails this test and is stored as "0".
                    if (oSystemMonitorMasterDTO[i].Active_YN == true)
                    {
                        ActiveYN = "1";
                    }
                    else
                    {
                        ActiveYN = "0";
                    }

                  

                    if (oDBClass.DBUpdate_System_Monitor_Master(oSystemMonitorMasterDTO[i].JobCode, oSystemMonitorMasterDTO[i].JobName, oSystemMonitorMasterDTO[i].JobDescription, oSystemMonitorMasterDTO[i].JobType, ActiveYN, oSystemMonitorMasterDTO[i].UpdatedBy, oSystemMonitorMasterDTO[i].Interval,oSystemMonitorMasterDTO[i].Dependency,oSystemMonitorMasterDTO[i].Priority,oSystemMonitorMasterDTO[i].Id))
                    {

                        result = true;

                    }
                    else
                    {
                        return false;
                    }

                }

                
                return result;
            }
           
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion

        /// <summary>
        /// Get System status data
        /// </summary>
        /// <param name="EntityId"></param>
        /// <returns></returns>
        public SystemStatusDataDTO[] GetSystemStatusData(long EntityId)
        {
            try
            {
                return oDBClass.DB_GetSystemStatusData(EntityId).ToList<SystemStatusDataDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        #region "Write Message to Windows Event Log"
        // To write a message to windows event log.
        private void RegisterWindowsEventLog(SystemMonitorResuestDTO oRequest, GlobalInternalMethods.SystemMonitoringAction JobAction)
        {
            // Any exception while reading the entity setting propagates to the caller, and so does
            // any exception while writing the entry.
            if (GlobalInternalMethods.EnableWindowsEventLogOnSystemMonitor(oRequest.EntityId) == true)
            {
                // These read the section "Log" and fall back to the defaults shown when the keys
                // are absent.
                string serviceExceptionEventSource = PELRORIO_INI_READER.Instance().Read("Log", "ServiceExceptionEventSource", "PelroRio Service");
                string serviceExceptionEventLog = PELRORIO_INI_READER.Instance().Read("Log", "ServiceExceptionEventLog", "PelroRio");
                try
                {

                    // Creating an event source needs administrative rights, so on first use this
                    // step can fail when the service runs with lower privileges.
                    if ((EventLog.SourceExists(serviceExceptionEventSource) == false))
                    {
                        EventLog.CreateEventSource(serviceExceptionEventSource, serviceExceptionEventLog);
                    }

                    using (EventLog oLog = new EventLog())
                    {

                        oLog.Source = serviceExceptionEventSource;
                        oLog.Log = serviceExceptionEventLog;

                        // START always writes an Information entry. COMPLETE writes Information
                        // for Successful and Error for Unsuccessful. Any other status writes no
                        // entry.
                        if (JobAction == GlobalInternalMethods.SystemMonitoringAction.START)
                        {
                            oLog.WriteEntry(this.PrepareMessage(oRequest, JobAction), EventLogEntryType.Information);
                        }
                        else if (JobAction == GlobalInternalMethods.SystemMonitoringAction.COMPLETE)
                        {
                            if (oRequest.Status == JobStatus.Successful)
                            {
                                oLog.WriteEntry(this.PrepareMessage(oRequest, JobAction), EventLogEntryType.Information);
                            }
                            else if (oRequest.Status == JobStatus.Unsuccessful)
                            {
                                oLog.WriteEntry(this.PrepareMessage(oRequest, JobAction), EventLogEntryType.Error);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        // To Prepare the message to write in log
        private string PrepareMessage(SystemMonitorResuestDTO oRequest, GlobalInternalMethods.SystemMonitoringAction JobAction)
        {
            try
            {
                StringBuilder strValue = new StringBuilder();
                // The accessor is used only to take the time from the database server, so the
                // entry carries server time rather than local machine time.
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strValue.AppendLine("Job Code: " + oRequest.JobCode + ".");
                strValue.AppendLine("Job Type: " + oRequest.JobType + ".");
                strValue.AppendLine("Job Action By: " + oRequest.LoginId + ".");
                strValue.AppendLine("Job Entity ID: " + oRequest.EntityId.ToString () + ".");
                // The time is written as day, abbreviated month and year, then a 12-hour clock
                // with milliseconds and an AM/PM marker.
                strValue.AppendLine("Event Recorded at [" + oDBAccess.GetServerDateTime().ToString("dd-MMM-yyyy hh:mm:ss:fff tt") + "].");

                if (JobAction ==  GlobalInternalMethods.SystemMonitoringAction.START)
                {
                    strValue.AppendLine("Status: Started.");
                }
                else if (JobAction == GlobalInternalMethods.SystemMonitoringAction.COMPLETE)
                {
                    // The failure reason and a pointer to the job's logs are added only for
                    // Unsuccessful completions.
                    if (oRequest.Status == JobStatus.Unsuccessful)
                    {
                        strValue.AppendLine("Status: Failed.");
                        strValue.AppendLine("Failure Reason: " + oRequest.FailureReason + ".");
                        strValue.AppendLine("Please check logs for " + oRequest.JobCode + " job.");
                    }
                    else if (oRequest.Status == JobStatus.Successful)
                    {
                        strValue.AppendLine("Status: Successful.");
                    }
                }

                return strValue.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Returns true when the job has a row whose recorded end is at or after its start, as
        /// counted by DB_GetSystemJobStatus.
        /// </summary>
        public bool GetSystemMonitorJobStatus(string JobCode, long EntityID)
        {
            try
            {
                return oDBClass.DB_GetSystemJobStatus(JobCode, EntityID);
            }
            catch (Exception ex)
            {
                // The exception is rethrown as it is, not wrapped in PelroRioServiceException like
                // the other operations, and throw ex resets its stack trace.
                throw ex;
            }

        }

        public bool CheckIfJobCodeExist(string JobCode, long EntityID)
        {
            try
            {
                // The code is trimmed before the exact match, so " JOB1 " finds "JOB1". A null
                // JobCode throws here instead.
                return oDBClass.DB_CheckIfJobCodeExist(JobCode.Trim(), EntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Each setting falls back to a default when missing: NO, DEBUG, INTERNAL and 1024. The
        /// values are returned as read, without validation. Unlike InitializeLogger, an empty
        /// LogLevel defaults to DEBUG here.
        /// </summary>
        public INILoggerParameters InitializeClientLogger()
        {
            INILoggerParameters oDTO = new INILoggerParameters();
            try
            {
                oDTO.ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO");
                oDTO.LogLevel = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "DEBUG");
                oDTO.WriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "INTERNAL");
                oDTO.MaximumSizeAllowedForLogFileInKiloBytes = PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024");
                return oDTO;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
