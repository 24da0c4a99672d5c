namespace PelroRio.Services.AutoProcess.WSWFCallback {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSWFCallback.IWSWFCallback")]
    public interface IWSWFCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        void ResponseAfterQueueMovement(PelroRio.Services.AutoProcess.WSWFCallback.WSWFResponseDTO oCallbackData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        System.Threading.Tasks.Task ResponseAfterQueueMovementAsync(PelroRio.Services.AutoProcess.WSWFCallback.WSWFResponseDTO oCallbackData);
    }
}
