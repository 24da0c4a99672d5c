namespace DorsaZa.CustomerGroupMapService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Get_AIO_Account_No", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Get_AIO_Account_NoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int CustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string CustLongName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public DorsaZa.CustomerGroupMapService.ConfigVariable_Data oConfig;
        
        public Get_AIO_Account_NoRequest() {
        }
        
        public Get_AIO_Account_NoRequest(int CustomerID, string CustLongName, DorsaZa.CustomerGroupMapService.ConfigVariable_Data oConfig) {
            this.CustomerID = CustomerID;
            this.CustLongName = CustLongName;
            this.oConfig = oConfig;
        }
    }
}
