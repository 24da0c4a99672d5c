/*
 * Declares the nine operations the WCF service exposes, and Asset_RMMode implements each one by
 * forwarding to one database method. Every parameter and every scalar result is a string, and
 * table results come back as arrays of the data-contract classes. The operations do not depend on
 * one another, so no call needs an earlier one.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace PelroRio.Services.Asset_RMMode
{
    [ServiceContract]
    public interface IAsset_RMMode
    {


        [OperationContract]
        DC_Asset_PriceData[] Get_AssetPriceData(string LoginID,
            string AssetCode,
            string AssetName,
            string AssetType);
        /// <summary>
        /// The dates and period are strings here, so the contract leaves their format to the
        /// caller.
        /// </summary>
        [OperationContract]
        DC_PriceHistory[] Get_PriceHistoryData(string StockCode,
            string FromDate,
            string ToDate,
            string TimePeriod);

        [OperationContract]
        DC_CustomerShareHoldingDetails[] GetCustomerHoldingsData(
                string Id,
            string custId,
            string sharename,
            string RM);


        [OperationContract]
        string GetObjectName_RM();


        [OperationContract]
        ExpandAllExchange[] AllExchanges(string RM);


        [OperationContract]
        Exchange[] GetExchange(string RM);


        [OperationContract]
        price_Graph[] Get_PricegraphData();


        [OperationContract]
        string GetExchangeCcy_RM(string security);


        [OperationContract]
        DC_RMName[] GetRMnames(string User, string entityID);

    }
}
