using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DB_Provider.Equity_Volatility_ThreePoint;
using PelroRio.DataContract.Equity_Volatility_ThreePoint;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.Equity_Volatility_ThreePoint
{
    /// <summary>
    /// Service implementation of IUCP_Equity_Volatility_ThreePoint; each call goes to one DB
    /// instance and any failure is wrapped in PelroRioServiceException.
    /// </summary>
    public class UCP_Equity_Volatility_ThreePoint : IUCP_Equity_Volatility_ThreePoint
    {
        DB_UCP_Equity_Volatility_ThreePoint oDB;

        public UCP_Equity_Volatility_ThreePoint()
        {
            this.oDB = new DB_UCP_Equity_Volatility_ThreePoint();
        }

        #region GetEquityVolData
        /// <summary>
        /// To Get List of EquityVol Data from ref_equityvol Table when the screen is loaded.
        /// </summary>
        public EquityVolData[] GetEquityVolData()
        {
            try
            {
                DataTable dt = new DataTable();
                return ((DataTable)oDB.DB_GetEquityVolData()).ToList<EquityVolData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetEquityVolData

        #region InsertEquityVolData
        /// <summary>
        /// To Insert the EquityVol Data.
        /// </summary>
        public bool InsertEquityVolData(EquityVolData EquityVolData)
        {
            // Stays false unless the DB call returns, because an exception always leaves through
            // the catch block below.
            bool Result = false;
            try
            {
                Result = oDB.DB_InsertEquityVol(EquityVolData);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            // Reached only when the DB call did not throw.
            return Result;
        }
        #endregion InsertEquityVolData

        #region GetShare Data
        /// <summary>
        /// To Get List of Share Name from ref_share_code Table, to fill the Dropdown share name.
        /// </summary>
        public ShareData[] GetShareData()
        {

            try
            {
                // The only getter in this class without an unused local DataTable.
                return ((DataTable)oDB.DB_ShareData()).ToList<ShareData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion GetShare Data

        #region DeleteEquityVolData
        /// <summary>
        /// To delete the Selected row from REf_EquityVol Table.
        /// </summary>
        public bool DeleteEquityVolData(DataTable CheckedData)
        {
            // Same pattern as InsertEquityVolData: the value returned is exactly what the DB layer
            // reported.
            bool IsDeleted = false;
            try
            {
                // The whole table of checked rows is handed to the DB layer; row selection is
                // decided by the caller.
                IsDeleted = oDB.DB_DeleteEquityVol(CheckedData);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            return IsDeleted;
        }
        #endregion DeleteEquityVolData

        #region GetDealShare
        /// <summary>
        /// To get the Share Name referring two Table vw_equity_divdend and ref_Share_code
        /// </summary>
        public string GetDealShare(int NoteMasterId)
        {
            try
            {
                // Takes an int note master id and returns the share name as a string.
                return oDB.DB_GetDealShare(NoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion GetDealShare
    }
}
