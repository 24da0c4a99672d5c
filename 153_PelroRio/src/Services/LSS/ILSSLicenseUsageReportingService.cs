/*
 * WCF contract for license reporting. Two operations return the license scheme and type as text
 * for one entity. Three take query objects and return usage data, concurrent-usage monitor data,
 * or an array with one entry per user.
 */
using System.ServiceModel;
using PelroRio.DataContracts.LSS;

namespace PelroRio.Services.LSS
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/")]
    public interface ILSSLicenseUsageReportingService
    {
        [OperationContract]
        string GetLicenseScheme(int EntityID);

        [OperationContract]
        string GetLicenseType(int EntityID);

        [OperationContract]
        PelroRioLicenseUsageResponse GetLicenseUsageData(PelroRioLicenseUsageQuery Request);

        [OperationContract]
        PelroRioConcurrentLicenseUsageResponse GetConcurrentLicenseUsageMonitorData(PelroRioConcurrentLicenseUsageQuery Request);
        
        [OperationContract]
        UserWiseLicenseUsageData[] GetLicenseUsageByAllUsers(PelroRioLicenseUsageQuery Request);
    }
}
