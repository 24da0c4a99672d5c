using PelroRio.DataContracts.WSCallback;
using System.ServiceModel;
using System.ServiceModel.Channels; 
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallbackNotification
{
    /// <summary>    
    /// This interface defines the method through which a connected client receives messages.
    /// </summary>
    [ServiceContract]
    public interface IWS
    {
        [OperationContract(IsOneWay = true, IsTerminating = false, Action = "*")]
        Task ExchangeWSMessage(Message msg);
    }

    /// <summary>
    /// This interface defines the methods used to send messages to the connected clients.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWS))]
    public interface IWSCallbackNotification
    {
        /// <summary>
        /// This method receives a raw message from a connected client.
        /// </summary>
        [OperationContract(Action = "*", IsOneWay = true)]
        Task ExchangeWSMessage(Message msg);
        
        /// <summary>
        /// This method is used to send out the latest RFQ.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData);
    }
}
