/*
 * Declares the WCF service contract for task schedules: six operations that list, look up by name,
 * insert or update, delete, update, and check names for duplicates. They exchange
 * Fill_TaskScheduleDTO arrays, strings and booleans.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.TaskSchedule.ServiceContract
{
    [ServiceContract]
    internal interface IPelroRioTaskSchedule
    {
        ///--------------------------- Task_Schedule-------------------------------------
        [OperationContract()]
        Fill_TaskScheduleDTO[] FillTaskSchedule();

        [OperationContract()]
        bool InserTaskSchedule(Fill_TaskScheduleDTO[] arrayobj, string DBFlag);

        [OperationContract()]
        Fill_TaskScheduleDTO[] DB_Chk_Task_Name_Exists(string strTaskName);

        [OperationContract()]
        bool DeleteTaskSchedule(string ITaskId);

        [OperationContract()]
        bool UpdateTaskSchedule(Fill_TaskScheduleDTO[] arrayobj);
        
        [OperationContract()]
        bool CheckDuplicate(string strTaskName, string Id);
    }
}
