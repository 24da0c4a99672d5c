using System.ServiceModel;
using PelroRio.Services.InterfaceCaller.DataContracts;

namespace PelroRio.Services.InterfaceCaller
{
    /// <summary>
    /// The interface caller's service contract (ICaller.svc): sends deals to the interface driver for file
    /// generation and reads or updates the driver's templates.
    /// </summary>
    [ServiceContract]
    public interface IICaller
    {
        [OperationContract]
        void SendDealsForFileGeneration(RequestParameteres RequestPrameter);

        [OperationContract]
        void FileGeneration(RequestParameteres RequestPrameter);

        [OperationContract]
        bool SyncTemplateContentOnSTP(RequestSyncTemplateContent RequestPrameter);

        [OperationContract]
        string ReadTemplateContentFromSTP(RequestSyncTemplateContent RequestPrameter);

        [OperationContract]
        string GetXMLFile(RequestXMLParam RequestParameter);
    }
}
