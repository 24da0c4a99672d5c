/*
 * Declares the WCF contract for entity system state: reading state, report and log data, inserting
 * or updating state with single and batch variants, and maintaining trade dates, business date
 * offsets, rollover times, lock status and online status. Several calls take a time zone
 * configuration string, and most updates report a bool.
 */
using System;
using PelroRio.DataContracts.EntitySystemState;
using System.ServiceModel;

namespace PelroRio.Services.EntitySystemState
{
    [ServiceContract]
    public interface IEntitySystemState
    {
        /// <summary>
        /// Has a batch twin below with the same signature; both take a Configs value and a
        /// key-field flag.
        /// </summary>
        [OperationContract]
        EntitySystemStateData[] GetESSInfo(EntitySystemStateData ESSData, Configs config, bool checkKeyField);

        [OperationContract]
        EntitySystemStateData[] GetESSInfo_Batch(EntitySystemStateData ESSData, Configs config, bool checkKeyField);
        
        [OperationContract]
        EntitySystemStateData[] GetESSData(EntitySystemStateData ESSData);

        /// <summary>
        /// FromDate is the only date in this contract typed as DateTime; the others travel as
        /// strings.
        /// </summary>
        [OperationContract]
        EntitySystemStateLogData[] GetEESReportData(long EntityID, DateTime FromDate);

        [OperationContract]
        Boolean InsertUpdateESS(EntitySystemStateData ESSReq, Configs config);

        /// <summary>
        /// Same arguments as InsertUpdateESS, as the batch form.
        /// </summary>
        [OperationContract]
        Boolean InsertUpdateESS_Batch(EntitySystemStateData ESSReq, Configs config);

        [OperationContract]
        RatestInfo[] GetRatesets();

        [OperationContract]
        DC_Get_System_State_Details[] DB_Get_System_State_Details(string TimeZoneCfg);

        [OperationContract]
        DC_Get_Entity_Details[] DB_Get_Entity_Details(string UserID);

        /// <summary>
        /// Returns a single string rather than an array.
        /// </summary>
        [OperationContract]
        string GetINIValues();

        [OperationContract]
        DC_Get_Trading_Time[] DB_Get_Trading_Time();

        /// <summary>
        /// The business date and local date-time go in as strings beside the entity id.
        /// </summary>
        [OperationContract]
        DC_Get_BusinessDate_OffSet[] DB_Get_BusinessDate_OffSet(long EntityId, string O_strBusinessDate, string O_strLocalDateTime, string TimeZoneCfg);

        [OperationContract]
        bool DB_update_lock_status(string sAppUser);

        [OperationContract]
        bool DB_update_Entity_System_State(string ActiveYN, long EntityId, string EntityName, string sAppUser, string System_Online_OffLine_Message);

        /// <summary>
        /// Offset and entity id both travel as strings, and the date comes back as a string.
        /// </summary>
        [OperationContract]
        string DB_Get_Pelrorio_Trade_Date_Updatedate(string strOffSet, string EntityId);

        /// <summary>
        /// The day count and the auto-verify switch are both passed as strings.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_PelroRio_Trade_Date(string I_strUpdateTradeDateDays, string EntityId, string I_strAutoVerifyBusinessDateRollover, string sAppUser, string UserID, string homeEntity, string TimeZoneCfg);

        [OperationContract]
        bool DB_update_Next_Local_Rollover_Time(string EntityId, string I_strNext_Local_Rollover_Time);

        [OperationContract]
        ESSProductList[] ESSGetProductList();
        /// <summary>
        /// Deletes by a full EntitySystemStateData value, not by id.
        /// </summary>
        [OperationContract]
        bool DeleteRecords(EntitySystemStateData ESSData);
        [OperationContract]
        DC_EntitySystemStatus[] GetEntitySystemStatus(DC_EntitySystemCheckParameters CheckParam);


    }
}
