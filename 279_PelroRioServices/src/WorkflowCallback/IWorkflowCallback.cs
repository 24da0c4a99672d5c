/*
 * Callback contract the service uses to push raw one-way messages, whatever their action, to
 * connected clients.
 */
namespace PelroRio.Services.WorkflowCallback
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;

    [ServiceContract]
    interface IWorkflowCallback
    {
        [OperationContract(IsOneWay = true, Action = "*")]
        Task SendMessageToClient(Message msg);
    }
}
