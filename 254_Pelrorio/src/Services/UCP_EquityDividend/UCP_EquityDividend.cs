using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DB_Provider.UCP_EquityDividend;
using PelroRio.DataContracts.UCP_EquityDividend;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.UCP_EquityDividend
{
    /// <summary>
    /// Service implementation of IUCP_EquityDividend; only the first three methods wrap errors in
    /// PelroRioServiceException.
    /// </summary>
    public class UCP_EquityDividend : IUCP_EquityDividend
    {
        DB_UCP_EquityDividend oDB;

        public UCP_EquityDividend()
        {
            this.oDB = new DB_UCP_EquityDividend();
        }

        #region DB_Methods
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
        /// To Get List of Share Name which depends on Exchange Name from Table ref_share_code, to fill the Dropdown Share name.
        /// </summary>
        public Share[] GetShareName(string strExchange)
        {
            try
            {
                DataTable dt = new DataTable();
                return ((DataTable)oDB.DB_GetShareName(strExchange)).ToList<Share>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion GetShareName

        #region GetEqiDivGridData
        /// <summary>
        /// To get the Grid Result set referring the Tables exchange and Share name from vw_check
        /// </summary>
        public EqiDivGridData[] GetEqiDivGridData(string strExchange, string strShare)
        {
            try
            {
                DataTable dt = new DataTable();
                return ((DataTable)oDB.DB_GetEqiDivGridData(strExchange, strShare)).ToList<EqiDivGridData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetEqiDivGridData

        #region GetCurrent_SharePrice
        /// <summary>
        /// To get the current share price with respect to the Share name from ref_price_share 
        /// consider only the latest price added to the share name
        /// </summary>
        public string GetCurrent_SharePrice(string strShare)
        {
            try
            {
                // The price comes back as a string from the DB layer.
                return this.oDB.DB_GetCurrent_SharePrice(strShare);    
            }
            catch (Exception ex)
            {
                // Rethrows the original exception instead of wrapping it, so callers receive the
                // raw DB exception type and not PelroRioServiceException.
                throw ex;
            }

        }
        #endregion GetCurrent_SharePrice

        #region Insert_Note_Dividend
        /// <summary>
        /// To Save the Dividend Data for the selected Share name in from the options available in the Grid.
        /// </summary>
        public bool Insert_Note_Dividend(EqiDivGridData[] strEQ)
        {
            try
            {
                return this.oDB.DB_Insert_Note_Dividend(strEQ);

            }
            catch (Exception ex)
            {
                // Rethrows the original exception without wrapping, as in GetCurrent_SharePrice.
                throw ex;
            }

        }
        #endregion Insert_Note_Dividend

        #region Delete_Note_Dividend
        /// <summary>
        /// To delete the Selected Options
        /// </summary>
        public bool Delete_Note_Dividend(string[] strCode, string[] strDividend, string[] strID)
        {
            try
            {
                // The three arrays are forwarded together, so callers should keep them the same
                // length and in the same order.
                return this.oDB.DB_Delete_Note_Dividend(strCode, strDividend, strID); 
            }
            catch (Exception ex)
            {
                // Rethrows the original exception without wrapping, as in GetCurrent_SharePrice.
                throw ex;
            }

        }
        #endregion Delete_Note_Dividend
        #endregion DB_Methods
    }
}
