/*
 * WCF service contract with a single operation, Export_File, which MPGReportExport implements.
 */
using System.ServiceModel;


namespace PelroRio.Services.MPGReportExport.V47
{
    [ServiceContract]
    public interface IMPGReportExport
    {

        [OperationContract]
        void Export_File(string UserID, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId);

    }


}
