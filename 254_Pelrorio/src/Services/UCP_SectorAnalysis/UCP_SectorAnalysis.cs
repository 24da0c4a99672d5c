using PelroRio.DB_Provider.UCP_SectorAnalysis;
using PelroRio.DataContracts.UCP_SectorAnalysis;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP_SectorAnalysis
{
    /// <summary>
    /// This class is internal, so it can only be built inside this assembly, for example by service
    /// hosting configured there. Every method passes a note master id or customer id straight to
    /// the database layer.
    /// </summary>
    class UCP_SectorAnalysis : IUCP_SectorAnalysis
    {
        DB_SectorAnalysis oDB = null;

        public UCP_SectorAnalysis()
        {
            oDB = new DB_SectorAnalysis();
        }
        #region DC_ChartDetailsFundType
        /// <summary>
        /// Method to get Graph details for FundType
        /// </summary>
        public DC_ChartDetailsFundType[] GetGraphDetailsFundType(string NMId)
        {
            try
            {
                // The NMId string is passed through unchanged. Empty results come back as empty
                // arrays, not null.
                return oDB.DB_GetGraphDetailsFundType(NMId).ToList<DC_ChartDetailsFundType>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region DC_ChartDetailsAsset
        /// <summary>
        /// Method to get Graph details for Asset based on NotemasterId
        /// </summary>
        public DC_ChartDetailsAsset[] GetGraphDetailsAssetClass(string NMId)
        {
            try
            {
                return oDB.DB_GetGraphDetailsAssetClass(NMId).ToList<DC_ChartDetailsAsset>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region DC_ChartDetailsHoldings
        /// <summary>
        /// Method to get Graph details for Holdings based on NotemasterId
        /// </summary>
        public DC_ChartDetailsHoldings[] GetGraphDetailsHoldings(string NMId)
        {
            try
            {
                return oDB.DB_GetGraphDetailsHoldings(NMId).ToList<DC_ChartDetailsHoldings>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region DC_GridDetails
        /// <summary>
        /// Method to get grid details for the given customer Id. Used in binding grid details
        /// </summary>
        public DC_GridDeatils[] GetGridDetails(string custId)
        {
            try
            {
                // This method is keyed by customer id rather than note master id, unlike the chart
                // methods above.
                return oDB.DB_GetGridDetails(custId).ToList<DC_GridDeatils>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
    }
}
