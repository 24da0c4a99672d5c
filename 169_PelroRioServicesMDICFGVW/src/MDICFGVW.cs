/*
 * Exposes configuration reads and updates as the IMDICFGVW service. Each service instance creates
 * one database provider in its constructor and forwards every call to it. The reads turn the
 * returned rows into an array of setting contracts, and return null rather than an empty array
 * when there are no rows. Exceptions are rethrown as a FaultException holding the innermost
 * exception's message, so the client receives a fault.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.Services.MDICFGVW.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.MDICFGVW
{
    public class MDICFGVW : IMDICFGVW
    {

        DB_Provider.DB_MDICFGVW ODB = null;

        public MDICFGVW()
        {
            ODB = new DB_Provider.DB_MDICFGVW();
        }

        public DataContract.CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_System(string I_Criteria)
        {

            DataTable O_DT_DBReturnedData = null;

            try
            {
                O_DT_DBReturnedData = ODB.DB_Get_No_Of_Config_System(I_Criteria);
                if (O_DT_DBReturnedData != null)
                {
                    if (O_DT_DBReturnedData.Rows.Count > 0)
                    {
                        // Rows are converted through the ToList extension from the ExtendedMethods
                        // namespace, then copied to an array for the contract.
                        return O_DT_DBReturnedData.ToList<DataContract.CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();

                    }
                    else
                    {
                        // Zero rows give null, not an empty array, so callers must check for null.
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

                // GetBaseException walks to the innermost exception. The provider rethrows a new
                // Exception with no inner one, so this is usually the provider's message.
                throw new FaultException(ex.GetBaseException().Message);
            }


        }

        public bool DB_Update_Config_System(string I_Setting_Id, string I_Config_Value, string I_Updated_By, string I_Updated_At)
        {
            try
            {
                // The provider turns its own failures into false, so a failed update reaches the
                // client as false rather than as a fault.
                return ODB.DB_Update_Config_System(I_Setting_Id, I_Config_Value, I_Updated_By, I_Updated_At);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Same shape as DB_Get_No_Of_Config_System, but it takes no criteria and uses the
        /// unfiltered provider call.
        /// </summary>
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_System()
        {

            DataTable O_DT_DBReturnedData = null;

            try
            {
                O_DT_DBReturnedData = ODB.DB_Get_Config_System();
                if (O_DT_DBReturnedData != null)
                {
                    if (O_DT_DBReturnedData.Rows.Count > 0)
                    {
                        return O_DT_DBReturnedData.ToList<DataContract.CFGVIW_DB_Get_No_Of_Config_EntitySystemData>().ToArray();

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

    }


}
