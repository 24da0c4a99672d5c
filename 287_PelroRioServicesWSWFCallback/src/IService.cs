/*
 * Duplex WCF contracts: clients call IWSWFCallback, and the service replies through the client's
 * IWSWF callback channel. Action "*" sends every incoming raw Message to that operation, whatever
 * its action header.
 */
using PelroRio.Services.WSWFCallback.DataContract;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace PelroRio.Services.WSWFCallback
{
    [ServiceContract]
    public interface IWSWF
    {
        [OperationContract(IsOneWay = true, IsTerminating = false, Action = "*")]
        Task ExchangeMessage(Message msg);
    }
    [ServiceContract(CallbackContract = typeof(IWSWF))]
    public interface IWSWFCallback
    {
        [OperationContract(IsOneWay = true, Action = "*")]
        Task ExchangeWSWFMessage(Message msg);
        [OperationContract(IsOneWay = true)]
        Task ResponseAfterQueueMovement(WSWFResponseDTO oCallbackData);
    }
}
