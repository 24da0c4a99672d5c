/*
 * WCF contract that returns the business date and date-time for one entity as a
 * PelroRioTimeZoneInfo.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Timezone;

namespace PelroRio.Services.Timezone
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Timezone/09/SEP/2015/IPelroRioTimeZoneService/")]    
    public interface IPelroRioTimeZoneService
    {
        [OperationContract()]
        PelroRioTimeZoneInfo GetBusinessDate(int EntityID);
    }
}
