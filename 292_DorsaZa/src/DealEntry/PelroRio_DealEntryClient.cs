namespace DorsaZa.DealEntry {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Get_VerCodeStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Get_VerCodeStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long DealNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Pending_VerCode_YN;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Pending_VerCode_Reason;
        
        public Get_VerCodeStatusRequest() {
        }
        
        public Get_VerCodeStatusRequest(long DealNo, string Pending_VerCode_YN, string Pending_VerCode_Reason) {
            this.DealNo = DealNo;
            this.Pending_VerCode_YN = Pending_VerCode_YN;
            this.Pending_VerCode_Reason = Pending_VerCode_Reason;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Get_VerCodeStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Get_VerCodeStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Get_VerCodeStatusResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Pending_VerCode_YN;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Pending_VerCode_Reason;
        
        public Get_VerCodeStatusResponse() {
        }
        
        public Get_VerCodeStatusResponse(bool Get_VerCodeStatusResult, string Pending_VerCode_YN, string Pending_VerCode_Reason) {
            this.Get_VerCodeStatusResult = Get_VerCodeStatusResult;
            this.Pending_VerCode_YN = Pending_VerCode_YN;
            this.Pending_VerCode_Reason = Pending_VerCode_Reason;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FetchUpdatedLimitAmountForDeal", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FetchUpdatedLimitAmountForDealRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long LoadId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Limit_AfterDeal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Limit_BeforeDeal;
        
        public FetchUpdatedLimitAmountForDealRequest() {
        }
        
        public FetchUpdatedLimitAmountForDealRequest(long LoadId, string Limit_AfterDeal, string Limit_BeforeDeal) {
            this.LoadId = LoadId;
            this.Limit_AfterDeal = Limit_AfterDeal;
            this.Limit_BeforeDeal = Limit_BeforeDeal;
        }
    }
}
