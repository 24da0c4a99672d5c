/*
 * WCF service implementation for the date-definition operations. Each operation forwards to one
 * DP_DateDefinition method; where the provider returns a DataTable, the result is converted with
 * the ToList extension into the contract type and then to an array. The provider is created in the
 * constructor and shared by every operation on the instance. Errors are rethrown as FaultException
 * with the innermost message; a FaultException from the provider has no inner exception, so its
 * message passes through unchanged.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.DateDefination.DB_DataProvider;
using PelroRio.Services.DateDefination.DataContract;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.DateDefination.Services
{
    public class DateDefination : IDateDefinition
    {
        /// <summary>
        /// The provider resets its SQL and accessor fields on each call, so operations on this
        /// instance all pass through that shared state.
        /// </summary>
        DP_DateDefinition oDB;

        private DateDefination()
        {
            oDB = new DP_DateDefinition();
        }

        public DC_GetGridData_on_Load[] Fill_DateDefGrid_on_Load(string EntityId)
        {
            DataTable dt = new DataTable();
            try
            {
                // EntityId "0" loads every entity's settings, and each returned row has Checkbx
                // 'false'.
                return oDB.DB_GetGridData_on_Load(EntityId).ToList<DC_GetGridData_on_Load>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DC_GetEntity[] Fill_EntityCmb_on_Load()
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_GetEntity().ToList<DC_GetEntity>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
        public bool ChkduplicateData(DC_GetGridData_on_Load[] I_Chkduplicate)
        {
            try
            {
                // True means at least one ticked row already exists in the settings table.
                return oDB.DB_chkduplicte(I_Chkduplicate);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool SaveData(DC_GetGridData_on_Load[] I_Save)
        {
            try
            {
                // The result reflects only the last ticked row written, not all of them.
                return oDB.DB_Save(I_Save);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DC_Delete[] Check_HolidaySettings(string DateMode, long EntityId)
        {
            DataTable dt = new DataTable();
            try
            {
                // The lookup matches on DateMode across all entities.
                return oDB.DB_check_NetQEN_HolidaySettings(DateMode, EntityId).ToList<DC_Delete>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Delete_Data(string DateMode, int EntityId)
        {
            try
            {
                // Removes every row for this DateMode, whatever its entity.
                return oDB.DB_Delete(DateMode, EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
