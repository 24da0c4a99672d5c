/*
 * WCF contract that exposes one operation taking a system date and an EDF flag.
 */
using System;
using System.ServiceModel;

namespace PelroRio.ServiceContract.Schedule
{
    [ServiceContract]
    interface ISchedule
    {
        [OperationContract]
        bool BootstrapScheduleGeneration(System.DateTime SystemDate, int EDFFlag);
    }
}
