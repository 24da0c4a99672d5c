/*
 * Declares the time zone service contract. It covers system lock and online state, business and
 * trade date lookup and rollover, entity time zone settings and maps, entity system state records
 * and currency listings. Every method is marked OperationContract and exchanges the data contracts
 * declared alongside it. Most writes report success as a bool and most list reads return arrays of
 * those contracts.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Pelrorio.Services.SystemTimezone.DataContracts;
using PelroRio.SVCLib.Core.DB;

namespace Pelrorio.Services.SystemTimezone.Service
{
    /// <summary>
    /// Has no access modifier, so the interface is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface ISystemTimeZone
    {
        [OperationContract]
        bool DB_Get_Lock_Status_Identity();

        [OperationContract]
        DC_system_State_Details[] DB_Get_System_State_Details();

        [OperationContract]
        DC_TradingTime[] DB_get_trading_time();

        /// <summary>
        /// Returns its three results through ref strings rather than a contract. WCF sends ref
        /// parameters both ways, so the caller's starting values also reach the service.
        /// </summary>
        [OperationContract]
        bool DB_Get_BusinessDate_OffSet(long I_lngEntityId, ref string O_strBusinessDate, ref string sPreviousDate, ref string O_strLocalDateTime);

        [OperationContract]
        bool DB_update_Entity_System_State(
            string I_strActiveYN,
            long I_lngEntityId,
            string I_strEntityName,
            string LoginID,
            string OnlineOfflineMessage,
            string System_Online_Offline_Debug_YN);

        [OperationContract]
        string get_pelrorio_trade_date_updatedat(long I_EntityId, string I_strOffSet);

        [OperationContract]
        bool DB_InsertUpdate_PelroRio_Trade_Date(DC_InsertUpdatetradeDateInputParams InputParametersDatacontract);

        [OperationContract]
        bool db_update_lock_status();
   
        [OperationContract]
        DC_Entitydetails[] DB_Get_Entity_Details(string userID);

        /// <summary>
        /// The null default on I_objDB is a C# compile-time feature and is not part of the service
        /// metadata. A generated proxy does not carry it, so remote callers must pass the argument
        /// themselves.
        /// </summary>
        [OperationContract]
        bool db_update_Next_Local_Rollover_Time(long I_lngEntityId, string I_strNext_Local_Rollover_Time, IFINIQDBAccess I_objDB = null);

        [OperationContract]
        string DB_get_EntityTimeZoneMap(string EntityID);

        /// <summary>
        /// Returns the business date-time as a string rather than a DateTime. NeedTimeInUTCMode is
        /// passed with each request.
        /// </summary>
        [OperationContract]
        string GetBusinessDateTime(long I_lngEntityId, bool NeedTimeInUTCMode);

        [OperationContract]
        DC_Entity_Timezone_Details[] EntityTimezoneDetails();

        [OperationContract]
        bool InsertEntityTimezone(DC_Entity_Timezone_Details InsertData);

        [OperationContract]
        bool UpdateEntityTimezone(DC_Entity_Timezone_Details UpdateData);

        /// <summary>
        /// Takes the ids as strings, even though DC_Entity_Timezone_Details.ID is an Int64.
        /// </summary>
        [OperationContract]
        bool DeleteEntityTimezone(string[] selectedIDS);

        [OperationContract]
        DateTime GetServerDateTime();

        [OperationContract]
        DC_CrossDef[] Get_Currency_Pairs();

        [OperationContract]
        DC_AssetDef[] Get_Any_Currency();

        [OperationContract]
        DC_EntSys_State_Load[] Load_Entity_Data(string entid, string sysobj, string keyf, string keyv);

        /// <summary>
        /// Takes the state fields as separate strings rather than a DC_EntSys_State_Update, and has
        /// no entity_name argument.
        /// </summary>
        [OperationContract]
        bool Update_Entity_Data(
            string entid,
            string sysobj,
            string keyf,
            string keyv,
            string Current_Value,
            string Prev_Value,
            string Action_Type,
            string Action_Prompt,
            string Updated_By,
            string Reason,
            string Misc1,
            string Misc2,
            string Misc3,
            string System_State_Manual_YN);

        [OperationContract]
        DateTime COnvertUTCToLocalDateAndInverse(DateTime UTCdatetime, bool InvertFunction);

        [OperationContract]
        bool IsSystemOnline(string HomeEntityId);

        /// <summary>
        /// The defaults on the last three parameters only help code that calls the interface
        /// directly. Generated proxies do not carry default values, so remote callers send every
        /// argument.
        /// </summary>
        [OperationContract]
        BusinessDate_Contract[] get_DB_BusinessDate(
           string I_Entity_ID,
           string I_strDateTime,
           string I_strUpdatedBy,
           string I_strVerifiedBy,
           Int32 I_intCnt = 0,
           string I_strVerifiedAt = "",
           string I_strUnverifiedBDate = "");

        [OperationContract]
        bool db_update_Next_Local_Rollover_DateTime(long I_lngEntityId, string I_strNext_Local_Rollover_DateTime);

        [OperationContract]
        bool DB_Update_Next_Business_Date(long iEntityId, string sGlobal_NextBusiness_Date, string LoginID);

        /// <summary>
        /// Takes the entity id both as Entity_ID and inside the record as obj.FTD_Entity_ID.
        /// </summary>
        [OperationContract]
        bool set_BusinessDate(Int64 Entity_ID, TradeDate_Contract obj);

        [OperationContract]
        bool Insert_NewRecord(long iEntityId, string Dtp_NewBusiness_Date, string iRemark, string iUserID, string iNextDate);

        [OperationContract]
        DC_Entity_TimeZone_Map_Details[] DB_Get_Entity_TimeZone_Map_Details();

        [OperationContract]
        bool Delete_Record(long entityid);

        /// <summary>
        /// mode is a free-form string, and the interface places no limit on its values.
        /// </summary>
        [OperationContract]
        bool DB_Add_New_Entity_TimeZone_Map(DC_Entity_TimeZone_Map_Details add_data, string mode);
    }
}
