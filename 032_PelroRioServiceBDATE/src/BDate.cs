/*
 * Exposes business-date reads and updates for an entity as service operations, each a thin
 * pass-through to the matching DB_BDate method with the same arguments. The two reads return
 * DC_GET_BDate arrays built from whatever the data layer yields, and the four updates return the
 * data layer's Boolean unchanged. Nothing on this side requires the operations to be called in any
 * order.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Linq;

namespace PelroRio.Service.BDATE
{
	/// <summary>
	/// Each operation builds its own DB_BDate, so no database state is shared between calls. Every
	/// failure reaches the client as a PelroRioServiceException rather than a raw exception.
	/// </summary>
	public class BDate : IBDate
    {
        /// <summary>
        /// Reads the same record type as DB_GET_BDate, but takes only the entity id and no mode
        /// argument.
        /// </summary>
        public DC_GET_BDate[] DB_GET_BDate_LogCount(string I_Entity_ID)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                // Copying into an array inside the try forces any deferred enumeration to run
                // here, so query failures are wrapped too, and it gives the contract a concrete
                // array type.
                return udtDB.DB_GET_BDate_LogCount(I_Entity_ID).ToList<DC_GET_BDate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Only drops the local reference; nothing is disposed or closed here.
                udtDB = null;
            }
        }

        public DC_GET_BDate[] DB_GET_BDate(string I_Entity_ID, string g_AP_Mode)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                return udtDB.DB_GET_BDate(I_Entity_ID, g_AP_Mode).ToList<DC_GET_BDate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                udtDB = null;
            }
        }

        /// <summary>
        /// The entity id is an Int32 here, while the other update operations take an Int64.
        /// </summary>
        public Boolean SetBusinessDate(Int32 I_lngEntityId, string I_strActionMode, string sUseStoredProcedureForTimezone, DC_GET_BDate i_udtPelroRio_Trade_Date, string sAutoVerifyBusinessDateRollover)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                // The trade date object and the three string flags reach the data layer as they
                // were received, with no checks in this layer.
                return udtDB.SetBusinessDate(I_lngEntityId, I_strActionMode, sUseStoredProcedureForTimezone, i_udtPelroRio_Trade_Date, sAutoVerifyBusinessDateRollover);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                udtDB = null;
            }
        }

        public Boolean DB_update_Next_Local_Rollover_DateTime(Int64 I_lngEntityId, string I_strNext_Local_Rollover_DateTime)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                return udtDB.DB_update_Next_Local_Rollover_DateTime(I_lngEntityId, I_strNext_Local_Rollover_DateTime);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                udtDB = null;
            }
        }

        public Boolean DB_Update_Next_Business_Date(System.Int64 iEntityId, System.String userID, System.String sGlobal_NextBusiness_Date)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                return udtDB.DB_Update_Next_Business_Date(iEntityId, userID, sGlobal_NextBusiness_Date);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                udtDB = null;
            }
        }

        /// <summary>
        /// I_strEntityId is an Int64 here; all three arguments reach the data layer unchanged, and
        /// its Boolean is returned.
        /// </summary>
        public Boolean get_AuditTrail_SQL(System.String I_strIUDFlag, System.Int64 I_strEntityId, String userID)
        {
            DB_BDate udtDB = new DB_BDate();

            try
            {
                return udtDB.get_AuditTrail_SQL(I_strIUDFlag, I_strEntityId, userID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                udtDB = null;
            }
        }
    }
}
