/*
 * Holds the other time zone service contracts. They cover the system state row from
 * DB_Get_System_State_Details, the trading time row from DB_get_trading_time and the entity row
 * from DB_Get_Entity_Details. Also here are the input bundle for
 * DB_InsertUpdate_PelroRio_Trade_Date and a three-string date result. Nearly every member is a
 * string, so ids, times and flags have to be parsed by whoever uses them.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    class DC_systimeZone
    {
    }

    /// <summary>
    /// Entity_Id and the trading times are strings, while operations such as
    /// DB_update_Entity_System_State take the entity id as a long.
    /// </summary>
    [DataContract]
    public class DC_system_State_Details
    {
        [DataMember]
        public string Entity { get; set; }

        [DataMember]
        public string Entity_Id { get; set; }

        [DataMember]
        public string Trading_Start_time { get; set; }

        [DataMember]
        public string Trading_End_time { get; set; }

        [DataMember]
        public string Current_State { get; set; }

        [DataMember]
        public string Previous_State { get; set; }

        [DataMember]
        public string Action_prompt { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

    }

    /// <summary>
    /// ETM_EntityID is a string, so it must be parsed before it is passed to operations that take
    /// the entity id as a long.
    /// </summary>
    [DataContract]
    public class DC_TradingTime
    {
        [DataMember]
        public string ETM_EntityID { get; set; }

        [DataMember]
        public string ETM_Offset_TimeHr { get; set; }

        [DataMember]
        public string ETM_Trading_StartTime { get; set; }

        [DataMember]
        public string ETM_Trading_EndTime { get; set; }

        [DataMember]
        public string Biz_Date_Rollover_Local_Time { get; set; }

        [DataMember]
        public string Next_Local_Rollover_Date { get; set; }

        [DataMember]
        public string TimeZone_Type { get; set; }

    }

    /// <summary>
    /// DB_Get_Entity_Details returns this shape for a given userID. Member_ID and Entity_ID are
    /// both strings.
    /// </summary>
    [DataContract]
    public class DC_Entitydetails
    {
        [DataMember]
        public string Member_ID { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string Entity_Code { get; set; }

        [DataMember]
        public string Rateset_Name { get; set; }


    }

    /// <summary>
    /// Input for DB_InsertUpdate_PelroRio_Trade_Date. The entity id travels as a string even though
    /// other operations take a long for it.
    /// </summary>
    [DataContract]
    public class DC_InsertUpdatetradeDateInputParams
    {
        [DataMember]
        public string I_lngEntityId { get; set; }

        [DataMember]
        public string I_strUpdateTradeDateDays { get; set; }

        [DataMember]
        public string I_strAutoVerifyBusinessDateRollover { get; set; }

        [DataMember]
        public string iNextTradeDateUpdateDays { get; set; }

        [DataMember]
        public string sPreviousTradeDate { get; set; }

        [DataMember]
        public string userID { get; set; }

        /// <summary>
        /// The only member that is not a string. As a plain bool it is false when the sender leaves
        /// it out.
        /// </summary>
        [DataMember]
        public bool blnHomeandSelectedEntityEqual { get; set; }

        [DataMember]
        public string sAuditTrailFlag { get; set; }
    }

    /// <summary>
    /// Its three members share their names with the ref outputs of DB_Get_BusinessDate_OffSet and
    /// carry the same business date, previous date and local date-time strings.
    /// </summary>
    [DataContract]
    public class DC_SystemTimeOffset
    {

        [DataMember]
        public string O_strBusinessDate { get; set; }

        [DataMember]
        public string sPreviousDate { get; set; }

        [DataMember]
        public string O_strLocalDateTime { get; set; }

    }
}
