/*
 * Exposes the ICcyPairONOFF operations by forwarding each call to one DB_CcyPairONOFF object
 * created with the service object. Read operations take the DataTable the DB layer returns, turn
 * its rows into objects of the contract type with the ToList<T> extension from the ExtendedMethods
 * namespace, and return them as an array. Update_PairInfo and Insert_Share_Price pass the DB
 * layer's bool straight back. Errors are either wrapped in PelroRioServiceException or rethrown as
 * caught, depending on the operation, and most DB methods have already applied their own wrapping.
 */
using System;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.CcyPairONOFF
{
    /// <summary>
    /// WCF service implementation that maps each DataTable from DB_CcyPairONOFF onto a
    /// data-contract array. Most operations wrap failures in PelroRioServiceException so they reach
    /// the client as that known type.
    /// </summary>
    public class CcyPairONOFF : ICcyPairONOFF
    {
        /// <summary>
        /// Shared by every operation of this service object. The DB class keeps its SQL builder and
        /// accessor in fields that each call overwrites, so calls running at the same time on one
        /// instance write to the same fields.
        /// </summary>
        DB_CcyPairONOFF oDB;

        /// <summary>
        /// Creating the DB object does no database work; each DB method obtains its own accessor.
        /// </summary>
        public CcyPairONOFF()
        {
            oDB = new DB_CcyPairONOFF();
        }

        /// <summary>
        /// Runs the USP_ExpandAll_Exchanges procedure. The DB method already wraps failures in
        /// PelroRioServiceException, and the catch here wraps that exception again.
        /// </summary>
        public ExpandAllExchange[] AllExchanges()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                // ToList<T> yields one ExpandAllExchange per row, and ToArray copies the list into
                // the array type the contract declares.
                return oDB.DB_AllExchanges()
                          .ToList<ExpandAllExchange>()
                          .ToArray();

            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Returns only the FX pairs that have a status row for both the given product and entity,
        /// with missing flag values given as empty strings.
        /// </summary>
        public DCExpandAllFunds[] AllFunds(string ProductID, string EntityID)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_AllFunds(ProductID, EntityID)
                          .ToList<DCExpandAllFunds>()
                          .ToArray();

            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Lists tradable products ordered by name and takes no input.
        /// </summary>
        public Product[] AllProducts()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_AllProducts()
                          .ToList<Product>()
                          .ToArray();

            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// strPairControl picks which flag column receives strPairStatus: PAIR, DELTA or OPTION,
        /// with any other value falling back to the online flag. The result is the bool the DB
        /// layer's ExecuteSQL call returns.
        /// </summary>
        public bool Update_PairInfo(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl)
        {
            try
            {
                return oDB.Update_PairInfo(strPairStatus, strUpdatedBy, strProductID, strEntityID, strCcyPair, strPairControl);
            }
            catch (Exception ex)
            {
                // Rethrown without wrapping in PelroRioServiceException, so the fault the client
                // sees differs from the read operations.
                throw ex;
            }
        }

        /// <summary>
        /// Gives per-day counts of active deals for CcyPair over the last seven days, adding FX
        /// deals and note deals for the same day and pair.
        /// </summary>
        public DealCountDetails[] DB_GetDealDetails(string CcyPair)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_GetDealDetails(CcyPair)
                          .ToList<DealCountDetails>()
                          .ToArray();

            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Returns the distinct settlement modes and long names of assets matched to index codes.
        /// </summary>
        public Currency[] GetExchangeName()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_GetExchangeName()
                          .ToList<Currency>()
                          .ToArray();
            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Returns the distinct long names of active FX assets that have a pair status row for
        /// ProductID.
        /// </summary>
        public Currency[] GetHeaderName(string ProductID)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_GetHeaderName(ProductID)
                          .ToList<Currency>()
                          .ToArray();
            }

            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Returns holiday dates up to today, newest first, one row per date.
        /// </summary>
        public HolidayList[] GetHolidayList()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_Get_HolidayList()
                          .ToList<HolidayList>()
                          .ToArray();
            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// The DB method rethrows failures unwrapped, so this catch is where they become
        /// PelroRioServiceException.
        /// </summary>
        public Share[] GetShareName(string strExchange)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_GetShareName(strExchange)
                          .ToList<Share>()
                          .ToArray();
            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        public DistinctSahres[] GetDistinctShares(string strShare)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();
                return oDB.DB_GetDistinctShares(strShare)
                          .ToList<DistinctSahres>()
                          .ToArray();
            }
            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Each row maps to ShareDetails, whose note_master_id, TokenID and Maturity_Date are typed
        /// int and DateTime rather than string.
        /// </summary>
        public ShareDetails[] Get_ProductInformation_Share(string strShare)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_Get_ProductInformation_Share(strShare)
                          .ToList<ShareDetails>()
                          .ToArray();
            }

            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Yields an empty array when no UDF_Attributes row links to Im_Id; otherwise it yields one
        /// element holding that id and its count.
        /// </summary>
        public DealCount[] GetDealCount(string Im_Id)
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_GetDealCount(Im_Id)
                          .ToList<DealCount>()
                          .ToArray();
            }

            catch (Exception oEx)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(oEx);
            }

        }
        /// <summary>
        /// Both this method and the DB method rethrow the caught exception as it is, so the client
        /// gets no PelroRioServiceException wrapping. The price and date travel as strings and are
        /// not parsed here.
        /// </summary>
        public bool Insert_Share_Price(string strExchange, string strShare, string strPrice, string date)
        {
            try
            {
                return oDB.Insert_Share_Price(strExchange, strShare, strPrice, date);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns every row of the equity spot rate audit table, and errors are rethrown unwrapped
        /// at both layers.
        /// </summary>
        public price_Graph[] pricegraph()
        {

            try
            {
                System.Data.DataTable dtsql = new System.Data.DataTable();

                return oDB.DB_pricegraph()
                          .ToList<price_Graph>()
                          .ToArray();

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs USP_ExpandSector_Filter_Types, and failures pass through both layers unwrapped.
        /// </summary>
        public sector_filter_types[] Sector_filterTypes()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_Sector_filterTypes()
                          .ToList<sector_filter_types>()
                          .ToArray();

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The DB method wraps failures in PelroRioServiceException, and this catch rethrows that
        /// exception without wrapping it again.
        /// </summary>
        public sector_filter_expand[] Sector_filterExpand()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                return oDB.DB_Sector_filterExpand()
                          .ToList<sector_filter_expand>()
                          .ToArray();

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
