/*
 * Exposes customer suitability lookups for a note master. Each method creates its own
 * DB_Suitability, passes the identifiers through unchanged, and turns the data-layer result into
 * an array of the matching data contract. No state is kept between calls. Any failure, including
 * one raised while converting the result, reaches the caller wrapped in PelroRioServiceException.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Linq;
using PelroRio.Services.DB_Provider.UCP_Tabs;

namespace PelroRio.Services.Suitability
{
   public class UCP_Suitability : IUCP_Suitability
    {

        public DC_UCP_Suitability_GetCustomerDetails[] Get_OnlyCustName(string I_strNoteMasterID)
        {
            // A fresh data-layer object on each call means the three methods share nothing and can
            // be called in any order.
            DB_Suitability obj_DBSuitability = new DB_Suitability();
            try
            {
                return obj_DBSuitability.DB_Get_OnlyCustName(I_strNoteMasterID).ToList<DC_UCP_Suitability_GetCustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // The original exception is passed to the wrapper's constructor rather than
                // rethrown as is.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DBSuitability = null;
            }
        }
        public DC_UCP_Suitability_GetSuitabilityDetails[] CheckCustomerSuitability(string strNoteMasterId, string strEntityId, string SchemeCode, string TemplateCode,string CustId)
        {

            DB_Suitability obj_DBSuitability = new DB_Suitability();
            try
            {
                // All five identifiers go to the data layer in the order they arrive, with CustId
                // last.
                return obj_DBSuitability.DB_CheckCustomerSuitability(strNoteMasterId, strEntityId, SchemeCode, TemplateCode, CustId).ToList<DC_UCP_Suitability_GetSuitabilityDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DBSuitability = null;
            }
        }
        public DC_UCP_Suitability_GetCustomerType[] GetCustomerType(string I_strNoteMasterID, string I_strCustId)
        {
            DB_Suitability obj_DBSuitability = new DB_Suitability();
            try
            {
                return obj_DBSuitability.GetCustomerType(I_strNoteMasterID, I_strCustId).ToList<DC_UCP_Suitability_GetCustomerType>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DBSuitability = null;
            }
        }

    }

}
