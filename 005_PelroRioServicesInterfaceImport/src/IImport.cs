using System.ServiceModel;
using PelroRio.Services.InterfaceImport.DataContract;

namespace PelroRio.Services.InterfaceImport
{
    /// <summary>
    /// The interface import service's contract (Import.svc): reads one message from the import queue of the
    /// template's interface mapping and hands it to the back-office handler; answers the queue depth left, or
    /// null when the queue was empty.
    /// </summary>
    [ServiceContract]
    public interface IImport
    {
        [OperationContract]
        ResponseParameters ImportInterfaceFile(RequestParameters RequestPrameter);
    }
}
