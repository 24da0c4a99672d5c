/*
 * Declares the WCF operations for system monitoring. Services report their start, completion and
 * heartbeats, while clients read and update monitor master records, query status data and job
 * state, and fetch logger settings. Every operation is request-reply except the heartbeat.
 */
using System;
using System.ServiceModel;

using PelroRio.DataContracts.SystemMonitor;

namespace PelroRio.Services.SystemMonitor
{
    [ServiceContract]
    interface ISystemMonitorService
    {
        [OperationContract]
        SystemMonitorResponseDTO RegisterServiceStart(SystemMonitorResuestDTO oRequest);

        [OperationContract]
        SystemMonitorResponseDTO RegisterServiceComplete(SystemMonitorResuestDTO oRequest);

        /// <summary>
        /// As a one-way operation it must return void, and the caller gets no reply and sees no
        /// service-side faults.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RegisterServiceHeartbeat(SystemMonitorResuestDTO oRequest);

        [OperationContract]
        SystemMonitorMasterDTO[] GetSystemMonitorMasterData(Int64 EntityId);

        [OperationContract]
        bool Update_System_Monitor_Master(SystemMonitorMasterDTO[] oSystemMonitorMasterDTO);

        [OperationContract]
        SystemStatusDataDTO[] GetSystemStatusData(Int64 EntityId);

        [OperationContract]
        SystemMonitorMasterDTO[] GetSystemMonitorMasterData_bySearch(Int64 EntityId, string JobcodeSearch);

        [OperationContract]
        bool GetSystemMonitorJobStatus(string JobCode, Int64 EntityID);

        [OperationContract]
        bool CheckIfJobCodeExist(string JobCode, Int64 EntityID);

        [OperationContract]
        INILoggerParameters InitializeClientLogger();
    }
}
