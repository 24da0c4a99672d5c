namespace PelroRio.Services.WorkflowCallback
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;

    /// <summary>
    /// The workflow callback service: clients send their subscribe/response messages over the
    /// WebSocket channel and are answered through <see cref="IWorkflowCallback"/>.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWorkflowCallback))]
    public interface IWorkflowCallbackService
    {
        [OperationContract(Action = "*", IsOneWay = true)]
        Task SendMessageToServer(Message msg);

        [OperationContract(IsOneWay = true)]
        void Subscribe(string RFQId);

        [OperationContract(IsOneWay = true)]
        void RFQPicked(string RFQId, string LoginGroup, string LoginId);

        [OperationContract(IsOneWay = true)]
        void RFQResponse(string RFQId);

        [OperationContract(IsOneWay = true)]
        void UnSubscribe(string RFQId);
    }
}
