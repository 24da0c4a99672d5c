/*
 * Exposes entity system state operations as a service by sending every call to one
 * DB_EntitySystemState provider, which the constructor creates and stores in a field. Read methods
 * take the DataTable the provider returns and turn it into data-contract arrays through the ToList
 * extension. Several of them return null when that table is null or has no rows, so callers must
 * handle null. Write and update methods hand the provider's bool or string straight back. Most
 * methods catch any exception and rethrow it as a FaultException carrying a message, so service
 * clients receive a fault instead of the raw exception type.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.EntitySystemState;
using PelroRio.DataContracts.EntitySystemState;
using System.ServiceModel;
using System;
using System.Data;

namespace PelroRio.Services.EntitySystemState
{
    /// <summary>
    /// Service implementation of IEntitySystemState; its only state is the provider field below.
    /// </summary>
    public class EntitySystemState : IEntitySystemState
    {
        /// <summary>
        /// Provider created by the constructor and used by every method of this instance.
        /// </summary>
        private DB_EntitySystemState oDBEntitySystemState;

        public EntitySystemState()
        {
            oDBEntitySystemState = new DB_EntitySystemState();
        }

        /// <summary>
        /// Fetches system state rows for ESSData under Config and passes checkKeyField through to
        /// the provider unchanged. A null table and a table with zero rows both give null, so
        /// callers cannot tell "no table" from "no rows" and must not expect an empty array.
        /// </summary>
        public EntitySystemStateData[] GetESSInfo(EntitySystemStateData ESSData, Configs Config, bool checkKeyField)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.DB_GetESSInfo(ESSData, Config, checkKeyField);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<EntitySystemStateData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so the
                // fault text is the root cause's message rather than that of any outer wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same flow and null-on-empty rule as GetESSInfo, but it reads through the provider's
        /// batch query.
        /// </summary>
        public EntitySystemStateData[] GetESSInfo_Batch(EntitySystemStateData ESSData, Configs Config, bool checkKeyField)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.DB_GetESSInfo_Batch(ESSData, Config, checkKeyField);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<EntitySystemStateData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This write path has no try/catch. The provider's bool is returned as is, and any
        /// exception it throws reaches the caller unwrapped rather than as a FaultException.
        /// </summary>
        public bool InsertUpdateESS(EntitySystemStateData ESSReq, Configs config)
        {
            return oDBEntitySystemState.DB_InsertUpdateESS(ESSReq, config);
        }

        /// <summary>
        /// Batch form of InsertUpdateESS, with the same pass-through result and unwrapped
        /// exceptions.
        /// </summary>
        public bool InsertUpdateESS_Batch(EntitySystemStateData ESSReq, Configs config)
        {
            return oDBEntitySystemState.DB_InsertUpdateESS_Batch(ESSReq, config);
        }

        /// <summary>
        /// Reads log rows for one entity from FromDate onward, mapped to EntitySystemStateLogData,
        /// with the same null-on-empty rule as GetESSInfo.
        /// </summary>
        public EntitySystemStateLogData[] GetEESReportData(long EntityID, DateTime FromDate)
        {

            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.DB_EntitySystemStateReportData(EntityID, FromDate);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<EntitySystemStateLogData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists rate sets as RatestInfo, taking no filter arguments; returns null when the
        /// provider yields no table or no rows.
        /// </summary>
        public RatestInfo[] GetRatesets()
        {

            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.GetRatesets();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RatestInfo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// There is no null-or-empty check here, so unlike GetESSInfo an empty result is not turned
        /// into null; whatever ToList produces is returned as an array.
        /// </summary>
        public DC_Get_System_State_Details[] DB_Get_System_State_Details(string TimeZoneCfg)
        {
            try
            {
                DataTable Dt = new DataTable();
                Dt = oDBEntitySystemState.DB_Get_System_State_Details(TimeZoneCfg);

                return Dt.ToList<DC_Get_System_State_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fetches entity details for UserID; like the method above, it maps the table directly
        /// without a null-on-empty branch.
        /// </summary>
        public DC_Get_Entity_Details[] DB_Get_Entity_Details(string UserID)
        {
            try
            {
                DataTable Dt = new DataTable();
                Dt = oDBEntitySystemState.DB_Get_Entity_Details(UserID);

                return Dt.ToList<DC_Get_Entity_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the provider's string through unchanged; only failures are altered, becoming a
        /// FaultException with the innermost message.
        /// </summary>
        public String GetINIValues()
        {
            String value = "";
            try
            {
                value = oDBEntitySystemState.GetINIValues();
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps the provider's trading time table directly to DC_Get_Trading_Time, with no
        /// arguments and no empty-result branch.
        /// </summary>
        public DC_Get_Trading_Time[] DB_Get_Trading_Time()
        {
            try
            {
                DataTable Dt = new DataTable();
                Dt = oDBEntitySystemState.DB_Get_Trading_Time();

                return Dt.ToList<DC_Get_Trading_Time>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the entity id, the two date/time strings and the time zone setting unchanged.
        /// The strings are not parsed here, so any format rules for them sit with the provider.
        /// </summary>
        public DC_Get_BusinessDate_OffSet[] DB_Get_BusinessDate_OffSet(long EntityId, String O_strBusinessDate, String O_strLocalDateTime, string TimeZoneCfg)
        {
            try
            {
                DataTable Dt = new DataTable();
                Dt = oDBEntitySystemState.DB_Get_BusinessDate_OffSet(EntityId, O_strBusinessDate, O_strLocalDateTime, TimeZoneCfg);

                return Dt.ToList<DC_Get_BusinessDate_OffSet>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's bool for the lock status update of sAppUser; exceptions become
        /// faults.
        /// </summary>
        public Boolean DB_update_lock_status(String sAppUser)
        {
            Boolean value = false;
            try
            {
                value = oDBEntitySystemState.DB_update_lock_status(sAppUser);
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends the active flag, entity id and name, user and status message straight to the
        /// provider and returns its bool.
        /// </summary>
        public Boolean DB_update_Entity_System_State(String ActiveYN, long EntityId, String EntityName, String sAppUser, String System_Online_OffLine_Message)
        {
            Boolean value = false;
            try
            {
                value = oDBEntitySystemState.DB_update_Entity_System_State(ActiveYN, EntityId, EntityName, sAppUser, System_Online_OffLine_Message);
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the offset string and entity id and returns the provider's string unchanged.
        /// </summary>
        public String DB_Get_Pelrorio_Trade_Date_Updatedate(String strOffSet, string EntityId)
        {
            String value = "";
            try
            {
                value = oDBEntitySystemState.DB_Get_Pelrorio_Trade_Date_Updatedate(strOffSet, EntityId);
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All seven arguments go to the provider as received, and none of them is checked here.
        /// </summary>
        public Boolean DB_InsertUpdate_PelroRio_Trade_Date(String I_strUpdateTradeDateDays, string EntityId, String I_strAutoVerifyBusinessDateRollover, String sAppUser, String UserID, String homeEntity, string TimeZoneCfg)
        {
            Boolean value = false;
            try
            {
                value = oDBEntitySystemState.DB_InsertUpdate_PelroRio_Trade_Date(I_strUpdateTradeDateDays, EntityId, I_strAutoVerifyBusinessDateRollover, sAppUser, UserID, homeEntity, TimeZoneCfg);
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's bool for setting the next local rollover time of EntityId; the
        /// time arrives as a string and is not parsed here.
        /// </summary>
        public Boolean DB_update_Next_Local_Rollover_Time(String EntityId, String I_strNext_Local_Rollover_Time)
        {

            Boolean value = false;
            try
            {
                value = oDBEntitySystemState.DB_update_Next_Local_Rollover_Time(EntityId, I_strNext_Local_Rollover_Time);
                return value;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up with ESSData alone, with no Configs or key-field flag, and returns null on a
        /// null or empty table like GetESSInfo.
        /// </summary>
        public EntitySystemStateData[] GetESSData(EntitySystemStateData ESSData)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.DB_GetESSData(ESSData);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<EntitySystemStateData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Lists products as ESSProductList entries, returning null when the table is null or has
        /// no rows.
        /// </summary>
        public ESSProductList[] ESSGetProductList()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDBEntitySystemState.DB_ESSProductList();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ESSProductList>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's bool. Unlike most methods here, the fault text is the outer
        /// exception's Message, not the innermost one's.
        /// </summary>
        public bool DeleteRecords(EntitySystemStateData ESSData)
        {
            try
            {
                return oDBEntitySystemState.DB_DeleteRecords(ESSData);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message.ToString());
            }
            finally
            {
                oDBEntitySystemState = null;
            }
        }

        /// <summary>
        /// Maps the status table directly without a null-or-empty branch; faults carry the outer
        /// exception's Message, as in DeleteRecords.
        /// </summary>
        public DC_EntitySystemStatus[] GetEntitySystemStatus(DC_EntitySystemCheckParameters CheckParam)
        {
            DataTable Dt = new DataTable();
            try
            {
                Dt = oDBEntitySystemState.DB_GetEntitySystemStatus(CheckParam);

                return Dt.ToList<DC_EntitySystemStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message.ToString());
            }
        }
    }
}
