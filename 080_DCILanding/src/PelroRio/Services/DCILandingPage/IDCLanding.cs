/*
 * Declares the WCF service contract for the landing page. Three operations answer with XML text,
 * and the holiday-currency operation answers with a contract array.
 */
using System.ServiceModel;

using DCILanding.DataContract;

namespace PelroRio.Services.DCILandingPage
{
    [ServiceContract]
    public interface IDCLanding
    {
        [OperationContract]
        string getDCICcyPair(string strEntityId, string strProductId);


        [OperationContract]
        string getDCITopData(string DataFor, string StartDate, string EndDate);

        [OperationContract]
        string getDCIHolidayDates(string Ccy, string Month, string Year);

        [OperationContract]
        DCILandingPageContract[] getDCIHolidayCcy();
    }
}
