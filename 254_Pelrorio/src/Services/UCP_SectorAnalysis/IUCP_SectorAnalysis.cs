/*
 * Exposes WCF reads of chart data for a note master and of grid data for a customer.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_SectorAnalysis;

namespace PelroRio.Services.UCP_SectorAnalysis
{
    [ServiceContract]
    public interface IUCP_SectorAnalysis
    {
        // GetGraphDetailsFundType
        [OperationContract]
        DC_ChartDetailsFundType[] GetGraphDetailsFundType(string NMId);
        /// <summary>
        /// A comment placed between an attribute and its method does not detach the attribute, so
        /// OperationContract still applies to the method below.
        /// </summary>
        [OperationContract]
        // GetGraphDetailsAssetClass
        DC_ChartDetailsAsset[] GetGraphDetailsAssetClass(string NMId);
        [OperationContract]
        //GetGraphDetailsHoldings
        DC_ChartDetailsHoldings[] GetGraphDetailsHoldings(string NMId);
        [OperationContract]
        //GetGridDetails
        DC_GridDeatils[] GetGridDetails(string custId);
    }
}
