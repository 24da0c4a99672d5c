namespace PelroRio.Services.Workflow.V47.WSWFCallback
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(ConfigurationName = "WSWFCallback.IWSWFCallback")]
    public interface IWSWFCallback
    {
        [System.ServiceModel.OperationContract(IsOneWay = true, Action = "http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        void ResponseAfterQueueMovement(WSWFResponseDTO oCallbackData);

        [System.ServiceModel.OperationContract(IsOneWay = true, Action = "http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        System.Threading.Tasks.Task ResponseAfterQueueMovementAsync(WSWFResponseDTO oCallbackData);
    }
}
