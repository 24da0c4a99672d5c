/*
 * Wraps a WCF client for the IELNRFQResponse contract, so callers can send an RFQ identifier to a
 * remote service through one forwarding method.
 */
namespace PelroRio.Services.ELNRFQResponse {
    using System.ServiceModel;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ELNRFQResponseClient : System.ServiceModel.ClientBase<PelroRio.Services.ELNRFQ.IELNRFQResponse>, PelroRio.Services.ELNRFQ.IELNRFQResponse {
        
        /// <summary>
        /// With no arguments, ClientBase takes the endpoint for this contract from the
        /// application's configuration.
        /// </summary>
        public ELNRFQResponseClient() {
        }
        
        public ELNRFQResponseClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ELNRFQResponseClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ELNRFQResponseClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client from a binding and address given in code, without reading
        /// configuration.
        /// </summary>
        public ELNRFQResponseClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void PublishEQPriceToSubscriber(string strRFQID) {
            // Passes the ID unchanged over the ClientBase channel; communication errors and
            // service faults reach the caller as exceptions.
            base.Channel.PublishEQPriceToSubscriber(strRFQID);
        }
    }
}
