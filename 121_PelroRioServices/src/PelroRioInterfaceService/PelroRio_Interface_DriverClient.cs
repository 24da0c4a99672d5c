namespace PelroRio.Services.PelroRioInterfaceService {
    // The interface service's client, as GlobalInternalStaticAPIMethods.CallINTMAPService calls it
    // (FinIQAPIRequestPublisher only).
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PelroRioInterfaceService.IPelroRio_Interface_Driver")]
    internal interface IPelroRio_Interface_Driver {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisher", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisherResponse")]
        PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class PelroRio_Interface_DriverClient : System.ServiceModel.ClientBase<IPelroRio_Interface_Driver>, IPelroRio_Interface_Driver {
        
        public PelroRio_Interface_DriverClient() {
        }
        
        public PelroRio_Interface_DriverClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRio_Interface_DriverClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO) {
            return base.Channel.FinIQAPIRequestPublisher(requestDTO);
        }
    }
}
