/*
 * Declares one contract that is both the service contract and its own callback contract, so the
 * service and its clients share the same three one-way operations.
 */
using PelroRio.DataContracts.EQCWSCallback;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace PelroRio.Services.EQCWSCallback
{
    [ServiceContract(CallbackContract = typeof(IEQCWSCallback))]
    public interface IEQCWSCallback
    {
        [OperationContract(IsOneWay = true, Action = "*")]
        Task ExchangeWSMessage(Message msg);
        [OperationContract(IsOneWay = true)]
        void InvokeWSCallback(WSResponseDTO oCallbackData);
        [OperationContract(IsOneWay = true)]
        void RespondClientWithLatestRFQ(WSResponseDTO oCallbackData);
    }
}
