/*
 * Declares the WCF service contract for vol spread data. One operation returns spread rows
 * filtered by entity, product, dealer, currency, codes, band mode and two validation setting
 * strings, and another returns customer rows for an entity.
 */
using System.ServiceModel;
using PelroRio.DataContracts.RuleSpread.VolSpreadContract;
namespace PelroRio.Services.RuleSpread.VolSpread
{
    [ServiceContract]
    public interface IVolSpread
    {
        /// <summary>
        /// No parameter has a default, so every filter must be passed on each call.
        /// </summary>
        [OperationContract]
        DCVolSpreadData[] GetVolSpreadData(long lngEntityID,
                                               string ProductName,
                                               string DealerCode,
                                               string DepCCY,
                                               string strBKCode,
                                               string strCustCode,
                                               string strBandMode,
                                                string strValidateAccreditedInvestorStatusDuringDealBooking,
                                               string strValidateCustomerDormancyPeriod);

        [OperationContract]
        FillCustomerControlResponse[] FillCustomerControl(long lngEntityID);
    }
}
