/*
 * Declares the WCF service contract for customer profit-and-loss data: three operations are mapped
 * to REST routes, while the other three carry only OperationContract and return arrays of the row
 * types.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using PelroRio.Services.CustomerPnL.DataContract;
using System.IO;

namespace PelroRio.Services.CustomerPnL
{
    [ServiceContract]
    public interface ICustomerPnL
    {
        /// <summary>
        /// With the wrapped body style, the POST body must be an object whose keys are the
        /// parameter names I_CustomerID and RptMod, and the array comes back inside a member named
        /// GetProfitNLossDataResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "/GetProfitNLossData",
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Wrapped)]
        PelroRio.Services.CustomerPnL.DataContract.DC_Stock_Pnl_Report[] GetProfitNLossData(
            String I_CustomerID,
            String RptMod);
        [OperationContract]
        DC_Stock_PNLData_Rpt_BYFacility[] Stock_PNLData_Rpt_BYFacility(
            String I_CustomerID1,
            String RptMod1);
        [OperationContract]
        DC_TWRRMWRR[] Get_TWRRMWRR(string CustomerID);
        [OperationContract]
        DC_CustTWRRMWRR[] Get_CustTWRRMWRR(string CustomerID);
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "/GetProfitNLossDataByPortfolio",
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Wrapped)]
        PelroRio.Services.CustomerPnL.DataContract.DC_Stock_Pnl_Report[] GetProfitNLossDataByPortfolio(
            String I_CustomerID,
            String RptMod, String sFacDesc);
        /// <summary>
        /// Path segments bind by name to the three string parameters, so
        /// /GeneratePnLReport/C1/U1/F1 gives CustomerId "C1"; a Stream return is sent as the raw
        /// body, not serialized.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "/GeneratePnLReport/{CustomerId}/{UserId}/{Format}",
            BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream GeneratePnLReport(String CustomerId, String UserId, String Format);
    }
}
