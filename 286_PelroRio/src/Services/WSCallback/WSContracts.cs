/*
 * WCF contracts for the WebSocket services. IWS and IWS_RatesViewer are the callback contracts
 * that clients implement to receive pushes. IWSCallback and IWSCallback_RatesViewer name them as
 * callback contracts, so the service can reply on the same connection. All operations are one-way.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.DataContracts.WSCallback;
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallback
{
    [ServiceContract]
    public interface IWS
    {
        [OperationContract(IsOneWay = true, IsTerminating = false, Action = "*")]
        Task ExchangeWSMessage(Message msg);
    }

    [ServiceContract(CallbackContract = typeof(IWS))]
    public interface IWSCallback
    {
        /// <summary>
        /// Action "*" makes this the catch-all operation: every inbound message arrives here as an
        /// untyped Message, whatever its action.
        /// </summary>
        [OperationContract(Action = "*", IsOneWay = true)]
        Task ExchangeWSMessage(Message msg);

        [OperationContract(IsOneWay = true)]
        void InvokeWSCallback(WSResponseDTO oCallbackData);
        
        [OperationContract(IsOneWay = true)]
        void RespondClientWithLatestRFQ(WSResponseDTO oCallbackData);

    }

    [ServiceContract(CallbackContract = typeof(IWS_RatesViewer))]
    public interface IWSCallback_RatesViewer
    {
        [OperationContract(Action = "*", IsOneWay = true)]
        Task ExchangeWSMessage_RatesViewer(Message msg);

        [OperationContract(IsOneWay = true)]
        void InvokeWSCallback_RatesViewer(WSResponseDTO oCallbackData);
    }


    [ServiceContract]
    public interface IWS_RatesViewer
    {
        [OperationContract(IsOneWay = true, IsTerminating = false, Action = "*")]
        Task ExchangeWSMessage_RatesViewer(Message msg);
    }

}
