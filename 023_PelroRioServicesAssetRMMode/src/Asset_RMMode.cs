/*
 * Exposes the nine IAsset_RMMode operations as a WCF service, each a thin pass-through to the
 * database layer. Every operation creates its own DB_Asset_RMMode and calls one matching DB_
 * method with its arguments unchanged. Table results are turned into the operation's data-contract
 * type and returned as an array. Any exception from the database layer is wrapped in
 * PelroRioServiceException. The class keeps no fields, so operations can be called in any order
 * and no call depends on another.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.Asset_RMMode
{
    public class Asset_RMMode : IAsset_RMMode
    {
        #region Public Methods

        public DC_Asset_PriceData[] Get_AssetPriceData(string LoginID, string AssetCode, string AssetName, string AssetType)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            DataTable results = new DataTable();
            try
            {
                // DataTable is not itself enumerable, so ToList here is an extension method;
                // ToArray then copies its list into the array type the contract declares.
                return obj_DB_AssetBusiness.DB_GetAssetPriceData(LoginID, AssetCode, AssetName, AssetType).ToList<DC_Asset_PriceData>().ToArray();
            }



            catch (Exception ex)
            {
                // Because of this wrap, every failure reaches the client as a
                // PelroRioServiceException, whether it comes from SQL or from a null argument in
                // the database layer.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        /// <summary>
        /// The date range and period stay plain strings: this layer neither parses nor checks them,
        /// so the client and Get_PriceHistoryData must agree on their format.
        /// </summary>
        public DC_PriceHistory[] Get_PriceHistoryData(string StockCode, string FromDate, string ToDate, string TimePeriod)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            DataTable results = new DataTable();
            try
            {
                return obj_DB_AssetBusiness.DB_GetPriceHistoryData(StockCode, FromDate, ToDate, TimePeriod).ToList<DC_PriceHistory>().ToArray();
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        /// <summary>
        /// sharename and RM must not be null, because DB_GetCustomerHoldingsData calls ToString on
        /// both; the NullReferenceException that follows comes back wrapped like any other failure.
        /// </summary>
        public DC_CustomerShareHoldingDetails[] GetCustomerHoldingsData(string Id,string custId, string sharename, string RM)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            DataTable results = new DataTable();
            try
            {
                return obj_DB_AssetBusiness.DB_GetCustomerHoldingsData(Id,custId, sharename, RM).ToList<DC_CustomerShareHoldingDetails>().ToArray();
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        /// <summary>
        /// Returns the single string produced by the SQL function Get_objectName_RM, so no row
        /// conversion is needed.
        /// </summary>
        public string GetObjectName_RM()
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            try
            {
                return obj_DB_AssetBusiness.DB_Get_objectName_RM();
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
       }

        /// <summary>
        /// AllExchanges and GetExchange filter on the same RM value but read different procedures.
        /// Rows here map to the eight-member ExpandAllExchange, while GetExchange's rows map to the
        /// two-member Exchange.
        /// </summary>
        public ExpandAllExchange[] AllExchanges(string RM)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            try
            {
                DataTable results = new DataTable();
                return obj_DB_AssetBusiness.DB_AllExchanges(RM).ToList<ExpandAllExchange>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        public Exchange[] GetExchange(string RM)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            try
            {
                DataTable results = new DataTable();
                return obj_DB_AssetBusiness.DB_GetExchange(RM).ToList<Exchange>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        /// <summary>
        /// Takes no input; each call returns the rows Get_pricegraphData yields, mapped to
        /// price_Graph.
        /// </summary>
        public price_Graph[] Get_PricegraphData()
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            try
            {
                DataTable results = new DataTable();
                return obj_DB_AssetBusiness.DB_GetpricegraphData().ToList<price_Graph>().ToArray();
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }
        /// <summary>
        /// The security code reaches the SQL function Get_ExchangeCcy_RM as a bound parameter, and
        /// its string result is returned as is.
        /// </summary>
        public string GetExchangeCcy_RM(string security)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            try
            {
                return obj_DB_AssetBusiness.DB_Get_ExchangeCcy_RM(security);
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
       }


        public DC_RMName[] GetRMnames(string User, string entityID)
        {
            DB_Asset_RMMode obj_DB_AssetBusiness = new DB_Asset_RMMode();
            
            try
            {
                DataTable results = new DataTable();

                return obj_DB_AssetBusiness.DB_GetRMName(User, entityID).ToList<DC_RMName>().ToArray();
            }



            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_DB_AssetBusiness = null;
            }
        }



        #endregion
    }
}
