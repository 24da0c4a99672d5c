namespace DorsaZa.DCI_PelroRioMathService {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.Diagnostics;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FXFPResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FXFPResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FXFP_Value;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public FXFPResponse() {
        }
        
        public FXFPResponse(string FXFP_Value, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.FXFP_Value = FXFP_Value;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FXFPBackSolveResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FXFPBackSolveResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FXFPBackSolve_Value;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public FXFPBackSolveResponse() {
        }
        
        public FXFPBackSolveResponse(string FXFPBackSolve_Value, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.FXFPBackSolve_Value = FXFPBackSolve_Value;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
}
