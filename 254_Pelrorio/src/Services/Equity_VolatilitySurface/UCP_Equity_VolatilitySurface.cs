using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DB_Provider.Equity_VolatilitySurface;
using PelroRio.DataContract.Equity_VolatilitySurface;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.Equity_VolatilitySurface
{
    /// <summary>
    /// Service implementation of IUCP_Equity_VolatilitySurface; every error from the DB layer is
    /// wrapped in PelroRioServiceException.
    /// </summary>
    public class UCP_Equity_VolatilitySurface : IUCP_Equity_VolatilitySurface
    {
        DB_Equity_VolatilitySurface oDB;

        public UCP_Equity_VolatilitySurface()
        {
            this.oDB = new DB_Equity_VolatilitySurface();
        }

        #region GetExchangeName
        /// <summary>
        /// To Get List of Exchange Name from ref_exchange Table, to fill the Dropdown Exchange name.
        /// </summary>
        public Exchange[] GetExchangeName()
        {

            try
            {
                DataTable dt = new DataTable();
                return ((DataTable)oDB.DB_GetExchangeName()).ToList<Exchange>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion GetExchangeName

        #region GetShareName
        /// <summary>
        /// GetShareName
        /// To Get List of Share Name which depends on Exchange Name from Table ref_share_code, to fill the Dropdown Share name.
        /// </summary>
        public Share[] GetShareName(string exchange)
        {

            try
            {
                DataTable dt = new DataTable();
                // The exchange argument filters the shares returned, so an unknown exchange gives
                // an empty array rather than an error from this layer.
                return ((DataTable)oDB.DB_GetShareName(exchange)).ToList<Share>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion GetShareName

        #region GetEqiVolGridData
        /// <summary>
        /// To get the Grid Result set referring the Tables exchange and Share name from Ref_Equity_Vol
        /// </summary>
        public EqVolGridData[] GetEqiVolGridData(string exchange, string share)
        {
            try
            {
                DataTable dt = new DataTable();
                // Both the exchange and the share are forwarded unchanged to filter the grid rows.
                return ((DataTable)oDB.DB_GetEqiVolGridData(exchange, share)).ToList<EqVolGridData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetEqiVolGridData

        #region Insert_Volatility_Surface
        /// <summary>
        /// To Save the Market Data
        /// </summary>
        public bool Insert_Volatility_Surface(PelroRio.DataContract.Equity_VolatilitySurface.EqVolGridData[] data)
        {
            try
            {
                // The rows are passed as the same EqVolGridData contract that GetEqiVolGridData
                // returns.
                return this.oDB.DB_Insert_Volatility_Surface(data);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion Insert_Volatility_Surface

        #region Delete_Volatility_Surface
        /// <summary>
        /// To delete the Selected Options
        /// </summary>
        public void Delete_Volatility_Surface(string[] idArr)
        {
            // Returns nothing, so failure is signalled only by the wrapped exception.
            try
            {
                this.oDB.DB_Delete_Volatility_Surface(idArr);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        #endregion Delete_Volatility_Surface
    }
}
