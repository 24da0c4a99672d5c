namespace DorsaZa.DealEntry {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FetchUpdatedLimitAmountForDealResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FetchUpdatedLimitAmountForDealResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool FetchUpdatedLimitAmountForDealResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Limit_AfterDeal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Limit_BeforeDeal;
        
        public FetchUpdatedLimitAmountForDealResponse() {
        }
        
        public FetchUpdatedLimitAmountForDealResponse(bool FetchUpdatedLimitAmountForDealResult, string Limit_AfterDeal, string Limit_BeforeDeal) {
            this.FetchUpdatedLimitAmountForDealResult = FetchUpdatedLimitAmountForDealResult;
            this.Limit_AfterDeal = Limit_AfterDeal;
            this.Limit_BeforeDeal = Limit_BeforeDeal;
        }
    }
}
