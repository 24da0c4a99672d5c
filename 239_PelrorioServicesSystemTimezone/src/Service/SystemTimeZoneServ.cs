/*
 * Exposes the system time zone, business date, trading time, entity and system state operations as
 * a service contract (ISystemTimeZone), forwarding each call to one DBSystemTimezone instance.
 * Each method passes its arguments through unchanged and returns the DB layer's result, converting
 * tabular results into arrays of data contracts through a ToList extension. Error handling differs
 * from method to method: some wrap failures in FaultException carrying only the innermost message,
 * some in PelroRioServiceException, some rethrow the caught exception, and some have no handler at
 * all. The class itself requires no call order and keeps no state apart from the DB object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using Pelrorio.Services.SystemTimezone.DataContracts;
using Pelrorio.Services.SystemTimezone.DBProvider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace Pelrorio.Services.SystemTimezone.Service
{
    /// <summary>
    /// This is the server component that implements the system statemanager functionalities
    /// </summary>
    public class SystemTimeZoneServ : ISystemTimeZone
    {

        /// <summary>
        /// The single DB access object used by every method; it is set only in the constructor, so
        /// all calls on one service instance share it.
        /// </summary>
        DBSystemTimezone oDB;

        /// <summary>
        /// class constructor
        /// </summary>
        public SystemTimeZoneServ()
        {
            // Created eagerly, so a failure in DBSystemTimezone's constructor surfaces when the
            // service object is built, before any operation runs.
            oDB = new DBSystemTimezone();
        }

        public bool DB_Get_Lock_Status_Identity()
        {
            return oDB.DB_Get_Lock_Status_Identity();
        }

        public DC_system_State_Details[] DB_Get_System_State_Details()
        {
            try
            {
                // When conversion or the query fails, GetBaseException walks InnerException down
                // to the innermost exception, and only that message reaches the client; the outer
                // exception types and stack trace are dropped.
                return oDB.DB_Get_System_State_Details().ToList<DC_system_State_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_TradingTime[] DB_get_trading_time()
        {
            try
            {
                return oDB.DB_get_trading_time().ToList<DC_TradingTime>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Calls the DB function to get the details regarding the entity
        /// </summary>
        public bool DB_Get_BusinessDate_OffSet(long I_lngEntityId, ref string O_strBusinessDate, ref string sPreviousDate, ref string O_strLocalDateTime)
        {
            // The three ref strings are filled by the DB layer and flow back to the caller as they
            // are left there; the if/else returns exactly the bool the DB call gave.
            if (oDB.DB_Get_BusinessDate_OffSet(I_lngEntityId, ref O_strBusinessDate, ref sPreviousDate, ref O_strLocalDateTime))
                return true;
            else
                return false;
        }

        public bool DB_update_Entity_System_State(string I_strActiveYN, long I_lngEntityId, String I_strEntityName, string LoginID, string OnlineOfflineMessage,string System_Online_Offline_Debug_YN)
        {
            return oDB.DB_update_Entity_System_State(I_strActiveYN, I_lngEntityId, I_strEntityName, LoginID, OnlineOfflineMessage, System_Online_Offline_Debug_YN);
        }

        public string get_pelrorio_trade_date_updatedat(long I_EntityId, string I_strOffSet)
        {
            return oDB.get_pelrorio_trade_date_updatedat(I_EntityId, I_strOffSet);
        }

        /// <summary>
        /// Function for Inserting and Updating Trade date based on country
        /// </summary>
        /// <param name="InputParametersDatacontract">Entity Id, update offset forward days, auto verify business date rollover, next trade date update days, previous trade date, user ID, home country flag and audit trail flag</param>
        public bool DB_InsertUpdate_PelroRio_Trade_Date(DC_InsertUpdatetradeDateInputParams InputParametersDatacontract)
        {
            try
            {
                // Contract fields are unpacked positionally and several are strings, so swapping
                // two of them would still compile but send values to the wrong parameters. A null
                // contract raises a NullReferenceException inside the try, which reaches the
                // client as a FaultException with that message.
                return oDB.DB_InsertUpdate_PelroRio_Trade_Date(InputParametersDatacontract.I_lngEntityId, InputParametersDatacontract.I_strUpdateTradeDateDays,
                    InputParametersDatacontract.I_strAutoVerifyBusinessDateRollover, InputParametersDatacontract.iNextTradeDateUpdateDays,
                    InputParametersDatacontract.sPreviousTradeDate, InputParametersDatacontract.userID, InputParametersDatacontract.blnHomeandSelectedEntityEqual, InputParametersDatacontract.sAuditTrailFlag);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            

        }

        public bool db_update_lock_status()
        {
            return oDB.db_update_lock_status();
        }

        public DC_Entitydetails[] DB_Get_Entity_Details(string userID)
        {
            // There is no try block here, so any DB or conversion failure leaves this method
            // unwrapped, unlike the fault-wrapping methods above.
            return oDB.DB_Get_Entity_Details(userID).ToList<DC_Entitydetails>().ToArray();
        }

        public bool db_update_Next_Local_Rollover_Time(long I_lngEntityId, string I_strNext_Local_Rollover_Time, IFINIQDBAccess I_objDB = null)
        {
                // I_objDB is passed through as given and is null when the caller omits it; what
                // the DB layer does with null is decided there.
                return oDB.db_update_Next_Local_Rollover_Time(I_lngEntityId, I_strNext_Local_Rollover_Time, I_objDB);
        }

        /// <summary>
        /// Calls the DB function to get the entity timezone
        /// </summary>
        /// <param name="EntityID">Entity Id</param>
        public string DB_get_EntityTimeZoneMap(string EntityID)
        {
                // ToString is called on the DB result, so a null result throws a
                // NullReferenceException here instead of returning null.
                return oDB.DB_get_EntityTimeZoneMap(EntityID).ToString();
        }

        /// <summary>
        /// Calls the db function to get the business date and time
        /// </summary>
        public string GetBusinessDateTime(Int64 I_lngEntityId, Boolean NeedTimeInUTCMode)
        {

                // The NeedTimeInUTCMode flag is forwarded unchanged, and the DB result is returned
                // as its string form.
                return oDB.GetBusinessDateTime(I_lngEntityId, NeedTimeInUTCMode).ToString();
        }

        /// <summary>
        /// Calls the Db function to get the entity time zoen details
        /// </summary>
        public DC_Entity_Timezone_Details[] EntityTimezoneDetails()
        {
            try
            {
                return oDB.DB_GetEntityTimezoneDetails().ToList<DC_Entity_Timezone_Details>().ToArray();
            }
            catch (Exception ex)
            {
                // Unlike the FaultException blocks above, the whole exception is passed to
                // PelroRioServiceException instead of only its innermost message.
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertEntityTimezone(DC_Entity_Timezone_Details InsertData)
        {
                // Insert, update and delete below have no handlers, so DB exceptions propagate as
                // thrown.
                return oDB.DB_InsertEntityTimezone(InsertData);
        }

        public bool UpdateEntityTimezone(DC_Entity_Timezone_Details UpdateData)
        {
                return oDB.DB_UpdateEntityTimezone(UpdateData);
        }

        public bool DeleteEntityTimezone(string[] selectedIDS)
        {
                // The whole array of selected IDs goes to the DB layer in one call; empty or null
                // arrays are not checked here.
                return oDB.DB_DeleteEntityTimezone(selectedIDS);
        }


        /// <summary>
        /// Retrieves the server current datetime
        /// </summary>
        public DateTime GetServerDateTime()
        {
                return oDB.DB_GetDateTime();
        }

        public DC_CrossDef[] Get_Currency_Pairs()
        {
            try
            {
                // Unlike the FaultException methods above, the full exception is handed to
                // PelroRioServiceException, as in the next three methods.
                return oDB.DB_Get_Currency_Pairs().ToList<DC_CrossDef>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_AssetDef[] Get_Any_Currency()
        {
            try
            {
                return oDB.DB_Get_Any_Currency().ToList<DC_AssetDef>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_EntSys_State_Load[] Load_Entity_Data(string entid, string sysobj, string keyf, string keyv)
        {
            try
            {
                // The four strings are forwarded in order as entity, system object, key field and
                // key value.
                return oDB.DB_Load_Entity_Data(entid, sysobj, keyf, keyv).ToList<DC_EntSys_State_Load>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Update_Entity_Data(string entid, string sysobj, string keyf, string keyv, string Current_Value, string Prev_Value, string Action_Type, string Action_Prompt, string Updated_By, string Reason, string Misc1, string Misc2, string Misc3, string System_State_Manual_YN)
        {
            try
            {
                // Fourteen strings are forwarded positionally, so their order must match the DB
                // method's signature exactly.
                return oDB.DB_Update_Entity_Data(entid, sysobj, keyf, keyv, Current_Value, Prev_Value, Action_Type, Action_Prompt, Updated_By, Reason, Misc1, Misc2, Misc3, System_State_Manual_YN);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Calls the DB function to convert a UTC datetime to local datetime, or the inverse
        /// </summary>
        /// <param name="UTCdatetime"></param>
        /// <param name="InvertFunction"></param>
        public DateTime COnvertUTCToLocalDateAndInverse(DateTime UTCdatetime, bool InvertFunction)
        {
                return oDB.COnvertUTCToLocalDateAndInverse(UTCdatetime, InvertFunction);
        }

        /// <summary>
        /// Calls the DB Function to chcek whether the system is online or offline
        /// </summary>
        public bool IsSystemOnline(string HomeEntityId)
        {
                return oDB.IsSystmeOnline(HomeEntityId);
        }

        public BusinessDate_Contract[] get_DB_BusinessDate(string I_Entity_ID, string I_strDateTime,
            string I_strUpdatedBy, string I_strVerifiedBy, int I_intCnt = 0, string I_strVerifiedAt = "", string I_strUnverifiedBDate = "")
        {
            // Declared before the try so it holds the DB result; it is not used after the try.
            DataTable ODT = null;
            try
            {
                // Optional arguments arrive with their defaults (count 0, empty strings) when the
                // caller omits them and are forwarded as such.
                ODT = oDB.get_DB_BusinessDate(I_Entity_ID, I_strDateTime, I_strUpdatedBy, I_strVerifiedBy, I_intCnt, I_strVerifiedAt, I_strUnverifiedBDate);
                // Null and empty both yield null, never an empty array: a table with 0 rows
                // returns null, a table with 3 rows returns a 3-element array, so callers must
                // check for null.
                if (ODT != null)
                {
                    if (ODT.Rows.Count > 0)
                    {
                        return ODT.ToList<BusinessDate_Contract>().ToArray();
                    }
                    else
                        return null; 
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception holding only the innermost message, not a
                // FaultException, and the original exception is not attached as its inner
                // exception.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        public bool db_update_Next_Local_Rollover_DateTime(long I_lngEntityId, string I_strNext_Local_Rollover_DateTime)
        {

            try
            {
                return oDB.db_update_Next_Local_Rollover_DateTime(I_lngEntityId, I_strNext_Local_Rollover_DateTime);
            }
            catch (Exception ex)
            {

                // Rethrows the same exception object with its type and message intact; because it
                // uses throw ex, the recorded stack trace restarts at this line.
                throw ex;
            }

        }

        public bool DB_Update_Next_Business_Date(Int64 iEntityId, string sGlobal_NextBusiness_Date, string LoginID)
        {
            try
            {
                // The new business date is passed as a string together with the login ID; the DB
                // layer decides its format.
                return oDB.DB_Update_Next_Business_Date(iEntityId, sGlobal_NextBusiness_Date, LoginID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DC_EntityName[] get_Entity_Name()
        {
            DataTable ODT = null;
            try
            {
                // Follows the same pattern as get_DB_BusinessDate: a null table or a table with no
                // rows returns null.
                ODT = oDB.get_Entity_Name();
                if (ODT != null)
                {
                    if (ODT.Rows.Count > 0)
                    {
                        return ODT.ToList<DC_EntityName>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool set_BusinessDate(Int64 Entity_ID, TradeDate_Contract obj)
        {
            try
            {
                // The trade date contract is forwarded without a null check, so any validation
                // happens in the DB layer.
                return oDB.set_BusinessDate(Entity_ID, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool Insert_NewRecord(long iEntityId, string Dtp_NewBusiness_Date, string iRemark, string iUserID, string iNextDate)
        {
            try
            {
                // All five values are forwarded positionally; the new and next dates are strings,
                // so their order must match the DB method.
                return oDB.Insert_NewRecord(iEntityId, Dtp_NewBusiness_Date, iRemark, iUserID, iNextDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Delete_Record(long entityid)
        {
            try
            {
                // The if/else returns the same bool the DB delete call produced.
                if (oDB.DB_delete_Record(entityid))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_Add_New_Entity_TimeZone_Map(DC_Entity_TimeZone_Map_Details add_data, string mode)
        {
            try
            {
                // The mode string is forwarded unchanged; how it selects between behaviours is
                // decided in the DB layer.
                if (oDB.DB_Add_New_Entity_TimeZone_Map(add_data, mode))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DC_Entity_TimeZone_Map_Details[] DB_Get_Entity_TimeZone_Map_Details()
        {
            try
            {
                // A failure here is rethrown as caught, unlike EntityTimezoneDetails, which wraps
                // failures in PelroRioServiceException.
                return oDB.DB_Get_Entity_TimeZone_Map_Details().ToList<DC_Entity_TimeZone_Map_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
