/*
 * Declares the WCF contract for a service that reads and updates per-entity system state, trade
 * dates, business-date offsets, trading times, rollover times and a lock status, together with the
 * data contracts its operations return. Clients call the operations through the interface and get
 * back arrays of the data-contract classes, or a Boolean or string result. Every property in the
 * data contracts is a string, so dates, times, IDs and offsets cross the wire as text and any
 * parsing happens outside the contract. Entity identifiers travel as strings in some operations
 * and as Int64 in others, so callers convert between the two forms.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace PririTix
{
    /// <summary>
    /// ServiceContract has no arguments here, so the contract's name and namespace come from the
    /// interface and WCF defaults, and only members marked OperationContract are exposed to
    /// clients.
    /// </summary>
    [ServiceContract()]
	public interface ISystemDate
	{

        //DB_Get_System_State_Details()
        [OperationContract]
        PelroRio.Datacontract.SystemDate.System_State_Details[] DB_Get_System_State_Details();

        //DB_Get_Entity_Details
        [OperationContract]
		PelroRio.Datacontract.SystemDate.Entity_Detail[] DB_Get_Entity_Details(String strUserID);

        //Get_pelrorio_trade_date_updatedat
        [OperationContract]
        string Get_pelrorio_trade_date_updatedat(string strEntityID,string I_strOffSet);

        //DB_Get_BusinessDate_OffSet
        [OperationContract]
        PelroRio.Datacontract.SystemDate.Dates[] DB_Get_BusinessDate_OffSet(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime);

        //DB_get_trading_time
        [OperationContract]
        PelroRio.Datacontract.SystemDate.Get_trading_time[] DB_get_trading_time();

        //DB_update_Entity_System_State
        [OperationContract]
        Boolean DB_update_Entity_System_State(string strActiveYN, Int64 lngEntityId, String strEntityName, String strUserID);


        //DB_InsertUpdate_PelroRio_Trade_Date
        [OperationContract]
        Boolean DB_InsertUpdate_PelroRio_Trade_Date(Int64 I_lngEntityId, String I_strUpdateTradeDateDays, String I_strAutoVerifyBusinessDateRollover,
          string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID);

        //db_update_Next_Local_Rollover_Time
        [OperationContract]
        Boolean db_update_Next_Local_Rollover_Time(Int64 I_lngEntityId, String I_strNext_Local_Rollover_Time);

        //db_update_lock_status
        [OperationContract]
        Boolean db_update_lock_status(String sAppUser, String strIPAddress);


        /// <summary>
        /// Has the same four string parameters and the same Dates return type as
        /// DB_Get_BusinessDate_OffSet, so a client chooses between the two only by operation name.
        /// </summary>
        [OperationContract]
        PelroRio.Datacontract.SystemDate.Dates[] DB_Get_BusinessDate_OffSet_Parameter(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime);

        /// <summary>
        /// Same as DB_InsertUpdate_PelroRio_Trade_Date plus Global_Business_Date; it has a distinct
        /// name because WCF rejects overloaded operation names.
        /// </summary>
        [OperationContract]
        Boolean DB_InsertUpdate_PelroRio_Trade_Date_Parameter(Int64 I_lngEntityId, String I_strUpdateTradeDateDays, String I_strAutoVerifyBusinessDateRollover,
          string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID, string Global_Business_Date);

        //AddWorkingDay_MIDENO
        [OperationContract]
        string AddWorkingDay_MIDENO(DateTime strInputDate, String strHolidayCcysCSV, int lngDaysToAdd);

    }

}

namespace PelroRio.Datacontract.SystemDate
{
    /// <summary>
    /// No member sets an Order, so DataContractSerializer writes the members alphabetically, and a
    /// member missing from an incoming message deserializes as null.
    /// </summary>
    [DataContract()]
	public class System_State_Details
	{
        [DataMember]
        public string Entity_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Entity_Id
        {
            get;
            set;
        }
        
        [DataMember]
        public string ETM_Trading_StartTime
        {
            get;
            set;
        }

        [DataMember]
        public string ETM_Trading_EndTime
        {
            get;
            set;
        }

        [DataMember]
        public string Current_Value
        {
            get;
            set;
        }

        [DataMember]
        public string Prev_Value
        {
            get;
            set;
        }

        [DataMember]
        public string Action_Prompt
        {
            get;
            set;
        }

        /// <summary>
        /// The timestamp is a plain string, so its format is decided by whoever fills it in, not by
        /// this contract.
        /// </summary>
        [DataMember]
        public string Updated_At
        {
            get;
            set;
        }
		[DataMember]
        public string Updated_By
        {
             get; set;
        }
    }

    /// <summary>
    /// Element type of the array from DB_Get_Entity_Details; Entity_ID is a string here, while the
    /// update operations take the entity ID as Int64.
    /// </summary>
    [DataContract()]
	public class Entity_Detail
	{

		[DataMember]
        public string Member_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Entity_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Entity_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Entity_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Rateset_Name
        {
            get;
            set;
        }
    }

    [DataContract()]
	public class PelroRio_Trade_Date
	{
		
		[DataMember]
        public string FTD_Verified_At
        {
             get;
             set;
        }
	}

    /// <summary>
    /// Element type returned by both business-date offset operations; its three properties mirror
    /// the strBusinessDate, strPreviousDate and strLocalDateTime arguments those operations accept.
    /// </summary>
    [DataContract()]
    public class Dates
    {
        [DataMember]
        public string BusinessDate
        {
            get;
            set;
        }

        [DataMember]
        public string PreviousDate
        {
            get;
            set;
        }

        [DataMember]
        public string LocalDateTime
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Element type returned by DB_get_trading_time; the hour offset, the trading window and the
    /// rollover time are all strings, so a caller must parse them before combining an offset with a
    /// local time.
    /// </summary>
    public class Get_trading_time
    {
        [DataMember]
        public string ETM_EntityID
        {
            get;
            set;
        }

        [DataMember]
        public string ETM_OffSet_TimeHr
        {
            get;
            set;
        }

        [DataMember]
        public string ETM_Trading_StartTime
        {
            get;
            set;
        }

        [DataMember]
        public string ETM_Trading_EndTime
        {
            get;
            set;
        }

        [DataMember]
        public string Biz_Date_Rollover_Local_Time
        {
            get;
            set;
        }
        /// <summary>
        /// db_update_Next_Local_Rollover_Time also sends its rollover value as a string, keyed by
        /// an Int64 entity ID rather than the string ETM_EntityID used here.
        /// </summary>
        [DataMember]
        public string Next_Local_Rollover_Date
        {
            get;
            set;
        }
    }

}
