namespace DorsaZa.DCI_PelroRioVolQueryService {
    using System.ServiceModel;
    using System.Diagnostics;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VolqueryIRCaluclationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    public class VolqueryIRCaluclationResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public double IR1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double IR2;
        
        public VolqueryIRCaluclationResponse() {
        }
        
        public VolqueryIRCaluclationResponse(bool RequestStatus, double IR1, double IR2) {
            this.RequestStatus = RequestStatus;
            this.IR1 = IR1;
            this.IR2 = IR2;
        }
    }
}
