using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DB_Provider.UCP_DynamicHedging;
using PelroRio.DataContract.UCP_DynamicHedging;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.UCP_DynamicHedging
{
    /// <summary>
    /// Service implementation of IUCP_DynamicHedging; both getters map to DynamicHedgingData and
    /// wrap every error in PelroRioServiceException.
    /// </summary>
    public class UCP_DynamicHedging : IUCP_DynamicHedging
    {
        DB_DynamicHedging oDB;

        public UCP_DynamicHedging()
        {
            this.oDB = new DB_DynamicHedging();
        }

        #region DB Methods
        #region GetDataForLeftGrid
        /// <summary>
        /// To get List Of Left Grid Order in Dynamic Hedging
        /// </summary>
        public DynamicHedgingData[] GetDataForLeftGrid(long iNoteMasterID, string sOrderStatus)
        {
            try
            {
                DataTable dt = new DataTable();
                // The note master id is a long here, unlike the int and string ids used by the
                // other services.
                return ((DataTable)oDB.DB_GetDataForLeftGrid(iNoteMasterID, sOrderStatus)).ToList<DynamicHedgingData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetDataForLeftGrid

        #region GetDataForRightGrid
        /// <summary>
        /// To get List of Right grid Order in Dynamic Hedging
        /// </summary>
        public DynamicHedgingData[] GetDataForRightGrid(long iNoteMasterID, string sOrderStatus)
        {
            try
            {
                DataTable dt = new DataTable();
                // Same arguments and result type as the left grid; only the DB method differs.
                return ((DataTable)oDB.DB_GetDataForRightGrid(iNoteMasterID, sOrderStatus)).ToList<DynamicHedgingData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetDataForRightGrid
        #endregion
    }
}
