/*
 * Exposes event-master search, the existence check and insert/update/delete as service operations,
 * each delegating to one database provider created in the constructor. Provider exceptions are
 * rethrown as FaultException carrying the innermost exception's message.
 */
using PelroRio.DataContract.EventMasterContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.EventMaster.DB_Provider;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.EventMaster
{
    public class PelroRio_EventMaster : IPelroRio_EventMaster
    {
        PelroRio_DB_EventMaster ODB;


        public PelroRio_EventMaster()
        {
            ODB = new PelroRio_DB_EventMaster();
        }

        #region Get Services
        public DCGetEventMasterData[] GetEventMasterData(string I_strSearch)
        {
            DataTable dt = null;

            try
            {
                // The search text goes to the provider unchanged. There is no row-count check
                // here, so the table is mapped as returned.
                dt = ODB.GetEventMasterData(I_strSearch);
                return dt.ToList<DCGetEventMasterData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Insert Update Services
        public bool DB_InsertUpdateDelete_Event_Master(string strMode, string UserID, string IP, PelroRio_EventMasterContract[] I_udtEvent_Master)
        {
            try
            {
                return ODB.DB_InsertUpdateDelete_Event_Master(strMode, UserID, IP, I_udtEvent_Master);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        /// <summary>
        /// All five arguments are passed through, so the optional defaults in the provider's
        /// signature never apply here.
        /// </summary>
        public bool DB_IsValueExist(string I_strFieldName, string I_strFieldValue, string I_strWhereCond, long I_EntityId, bool IsMultiEntityEnabled)
        {
            try
            {
                return ODB.DB_IsValueExist(I_strFieldName, I_strFieldValue, I_strWhereCond, I_EntityId, IsMultiEntityEnabled);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
