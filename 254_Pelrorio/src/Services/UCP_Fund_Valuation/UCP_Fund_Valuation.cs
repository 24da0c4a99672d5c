/*
 * Returns fund valuation grid rows, graph details and a customer name by asking
 * DB_UCP_Fund_Valuation for a table and converting it with the ToList extension. A null table from
 * the provider becomes a null array, not an empty one. Unlike most of the other UCP services,
 * errors are not wrapped in a service exception but unwrapped to their inner exception when one
 * exists.
 */
using System;
using System.Data;
using PelroRio.DataContract.UCP.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP.DB_Provider;

namespace PelroRio.Services.UCP_Fund_Valuation
{
    public class UCP_Fund_Valuation : IUCP_Fund_Valuation
    {
        private DB_UCP_Fund_Valuation oDB { get; set; }
        public UCP_Fund_Valuation()
        {
            oDB = new DB_UCP_Fund_Valuation();
        }

        /// <summary>
        /// The new DataTable is only a placeholder. The provider's result replaces it before it is
        /// read, so the null check below sees exactly what the provider returned.
        /// </summary>
        public DC_getGridFundsValuation[] getGridFundValuation(string custId)
        {
            DataTable l_fundValuationDataTableTab = new DataTable();
            try
            {
                l_fundValuationDataTableTab = oDB.DB_getGridFundsValuation(custId);

                if (l_fundValuationDataTableTab != null)
                {
                    return l_fundValuationDataTableTab.ToList<DC_getGridFundsValuation>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Throwing InnerException drops the outer exception; an exception with no inner
                // exception is rethrown itself.
                throw ex.InnerException ?? ex;
            }
        }

        public DC_getFundsValuationGraphDetails[] getFundValuationGraphDetails(string custId)
        {
            DataTable l_defaultFixingSchedulesDataTableTab = new DataTable();
            try
            {
                l_defaultFixingSchedulesDataTableTab = oDB.DB_getFundsValuationGraphDetails(custId);

                if (l_defaultFixingSchedulesDataTableTab != null)
                {
                    return l_defaultFixingSchedulesDataTableTab.ToList<DC_getFundsValuationGraphDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Unwraps the exception in the same way as getGridFundValuation.
                throw ex.InnerException ?? ex;
            }
        }
        
        /// <summary>
        /// Takes a noteMasterId rather than a custId, and returns null when the provider returns a
        /// null table, so callers must check for null before indexing.
        /// </summary>
        public DC_getCustNameOnly[] getCustNameOnly(string noteMasterId)
        {
            DataTable dataTableTab = new DataTable();
            try
            {
                dataTableTab = oDB.DB_getCustNameOnly(noteMasterId);

                if (dataTableTab != null)
                {
                    return dataTableTab.ToList<DC_getCustNameOnly>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
        }
        
    }
}
