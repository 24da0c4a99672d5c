namespace PelroRio.Services.ContractTypes {
    // The client of the FinTEL REREX best price service, to which GlobalInternalStaticMethods.PublishPrice
    // publishes the FX prices received (PublishFXPriceToSubscriber only; the price, oPrice, is the
    // XmlSerializer type PriceProviderCallbackResponseDTO of this namespace).
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FinTELREREXBestPrice.IFinTELREREXBestPrice")]
    public interface IFinTELREREXBestPrice {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFinTELREREXBestPrice/PublishFXPriceToSubscriber", ReplyAction="http://tempuri.org/IFinTELREREXBestPrice/PublishFXPriceToSubscriberResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void PublishFXPriceToSubscriber(PriceProviderCallbackResponseDTO oPrice);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FinTELREREXBestPriceClient : System.ServiceModel.ClientBase<IFinTELREREXBestPrice>, IFinTELREREXBestPrice {
        
        public FinTELREREXBestPriceClient() {
        }
        
        public FinTELREREXBestPriceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FinTELREREXBestPriceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void PublishFXPriceToSubscriber(PriceProviderCallbackResponseDTO oPrice) {
            base.Channel.PublishFXPriceToSubscriber(oPrice);
        }
    }
}
