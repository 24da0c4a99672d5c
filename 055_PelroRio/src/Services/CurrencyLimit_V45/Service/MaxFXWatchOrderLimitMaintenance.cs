/*
 * WCF service side of IMaxFXWatchOrderLimitMaintenance. Each operation creates a new DB provider,
 * forwards its arguments, and turns the returned DataTable into a DTO array through the ToList<T>
 * extension. Any exception is wrapped in a PelroRioServiceException that keeps the original as its
 * cause. The obj field is assigned at the start of each operation and nulled in its finally block.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CurrencyLimit_V45.DataContract;
using PelroRio.Services.CurrencyLimit_V45.ServiceContract;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Services.CurrencyLimit_V45.Service
{
    public class MaxFXWatchOrderLimitMaintenance : IMaxFXWatchOrderLimitMaintenance
    {

        DB_Provider.DB_MaxFXWatchOrderLimitMaintenance obj;

        public MaxOrderLimit_DTO[] setDefaultMaxOrderLimit()
        {
            try
            {
                new DataTable("MaxOrderLimit");
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();
                // The provider returns the newest live row, so the array describes the current
                // setting and any pending change.
                return obj.setDefaultMaxOrderLimit().ToList<MaxOrderLimit_DTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at setDefaultMaxOrderLimit() Message:" + ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
        public MaxOrderLimit_DTO[] viewerRecord()
        {
            try
            {
                new DataTable("ViewerRecord");
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();
                // The provider applies TOP 1, so at most one verified log row reaches the
                // conversion.
                return obj.viewerRecord().ToList<MaxOrderLimit_DTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at setDefaultMaxOrderLimit() Message:" + ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Returns the provider's flag directly; a false result means the write was rolled back.
        /// </summary>
        public bool UpdateMaxOrderLimit(string VerifiedMaxOrderCount, string LastModifiedBy, int EntityId)
        {
            try
            {
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();
                return obj.UpdateMaxOrderLimit(VerifiedMaxOrderCount, LastModifiedBy, EntityId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at UpdateMaxOrderLimit() Message:" + ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Whatever MaxOrderCount the DTO carries becomes the verified count; verification does not
        /// copy the pending value from the row.
        /// </summary>
        public bool VerifyMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit)
        {
            try
            {
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();
                return obj.VerifyMaxOrderLimit(oVerifyMaxOrderLimit);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at VerifyMaxOrderLimit() Message:" + ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// The rejection leaves the previously verified count in force.
        /// </summary>
        public bool rejectMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit)
        {
            try
            {
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();
                return obj.rejectMaxOrderLimit(oVerifyMaxOrderLimit);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at rejectMaxOrderLimit() Message:" + ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Report rows map to CheckerMaxOrderLimitLog_DTO. The call returns null rather than an
        /// empty array when nothing matches, because the provider already returns null for zero
        /// rows.
        /// </summary>
        public CheckerMaxOrderLimitLog_DTO[] MaxFXWatchOrderLimitMaintenance_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            DataTable oResultSet = null;

            try
            {
                // This table is replaced by the provider's result on the next assignment.
                oResultSet = new DataTable("MaxOrderLimit");
                obj = new DB_Provider.DB_MaxFXWatchOrderLimitMaintenance();

                oResultSet = obj.DB_MaxFXWatchOrderLimitMaintenance_rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (oResultSet != null)
                {

                    if (oResultSet.Rows.Count > 0)
                    {
                        return oResultSet.ToList<CheckerMaxOrderLimitLog_DTO>().ToArray();
                    }
                    else
                        return null;


                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex, "Error occured at MaxFXWatchOrderLimitMaintenance_Rpt() Message:" + Ex.Message);
            }
            finally
            {
                obj = null;
            }
        }
    }
}
