/*
 * Exposes entity and system configuration reads and updates as a service by forwarding each call
 * to the same-named method of a single Pelrorio_DB_CFGVIEW provider created in the constructor.
 * Every method wraps its work in a try/catch that rethrows any exception as a FaultException
 * carrying only the innermost exception's message. Read methods turn the provider's DataTable into
 * a contract array through ToList. They return null, not an empty array, when there is no data.
 * Update methods reload the shared configuration cache through the PELRORIO_ENTITY_CONFIG
 * singleton after the provider call returns.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityMaster;
using SVCLIB = PelroRio.SVCLib.Core.LSS;
using System.ServiceModel;
using PelroRio.Services.Configview.DB_Provider;

namespace PelroRio.Services.Configview
{
    public class Pelrorio_CFGVIEW : IPelrorio_CFGVIEW
    {
         /// <summary>
         /// The only state the methods share; it is assigned once in the constructor and reused by
         /// every call on this instance.
         /// </summary>
         Pelrorio_DB_CFGVIEW ODB;

        public Pelrorio_CFGVIEW ()
	    {
            ODB = new Pelrorio_DB_CFGVIEW();
	    }

        public CFGVIW_DB_Get_No_Of_Entity[] DB_Get_No_Of_Entity(string EntityName, string CSV_MappedEntities)
        {
            try
            {
                DataTable DT = ODB.DB_Get_No_Of_Entity(EntityName, CSV_MappedEntities);

                if (DT != null)
                {
                    // A null table and a zero-row table both yield null, so callers must
                    // null-check: 0 rows gives null, while 3 rows gives an array of 3 mapped
                    // items.
                    if (DT.Rows.Count > 0)
                      return DT.ToList<CFGVIW_DB_Get_No_Of_Entity>().ToArray();
                    else
                      return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its end, so only that
                // innermost message reaches the client; outer messages and stack traces are
                // dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_Entity(string I_Criteria, string I_Mode)
        {
            try
            {
                DataTable DT = ODB.DB_Get_No_Of_Config_Entity(I_Criteria, I_Mode);

                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                        return DT.ToList<CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the same contract type as the entity-level count above, so both results can be
        /// handled by the same client code.
        /// </summary>
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_System(string I_Criteria)
        {
            try
            {
                DataTable DT = ODB.DB_Get_No_Of_Config_System(I_Criteria);

                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                        return DT.ToList<CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same null-on-empty rule as the other reads; the entity id is passed as a string and
        /// forwarded unchanged.
        /// </summary>
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_Viewer_Data_Entity(string I_Entity_ID, string I_Criteria, string I_Mode)
        {
            try
            {
                DataTable DT = ODB.DB_Get_Config_Viewer_Data_Entity(I_Entity_ID, I_Criteria, I_Mode);

                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                        return DT.ToList<CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_Update_Config_System(int I_Setting_Id, string I_Config_Value, string ip_address, string UserID)
        {
            try
            {
                bool result = ODB.DB_Update_Config_System(I_Setting_Id, I_Config_Value, ip_address, UserID);

                // The reload runs whether result is true or false, but only if the provider call
                // did not throw. If LoadConfigs itself throws, the update has already been
                // written, yet the caller receives a fault.
                SVCLIB.PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();

                return result;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Config_Value, string UserID, string ip_address)
        {
            try
            {
                bool result = ODB.DB_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Config_Value, UserID, ip_address);

                // Reloads the shared cache after an entity-level change, with the same ordering as
                // the system update: write first, then reload.
                SVCLIB.PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();

                return result;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_Insert_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Default_Value, string I_Mode, string UserID, string ip_address)
        {
            try
            {
                bool result = ODB.DB_Insert_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Default_Value, I_Mode, UserID, ip_address);

                // I_Mode is forwarded untouched; the provider decides between insert and update,
                // and the cache reload follows either way.
                SVCLIB.PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();

                return result;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public int DB_Get_Entity_Id(string I_Entity_Name)
        {
            try
            {
                // The provider's int is returned as is, with no check on its value.
                return ODB.DB_Get_Entity_Id(I_Entity_Name);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public int DB_Get_Config_Setting_Id(string I_Config_Name)
        {
            try
            {
                return ODB.DB_Get_Config_Setting_Id(I_Config_Name);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// I_Criteria defaults to an empty string when omitted; PageSize and PageNumber are
        /// forwarded without range checks, so paging limits rest with the provider.
        /// </summary>
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_Viewer_Data(string I_Entity_ID, string I_StrLevel, int PageSize, int PageNumber, string I_Criteria = "")
        {
            try
            {
                DataTable DT = ODB.DB_Get_Config_Viewer_Data(I_Entity_ID, I_StrLevel, PageSize, PageNumber, I_Criteria);

                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                        return DT.ToList<CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
