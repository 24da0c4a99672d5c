// The proxy of the request validator web service (PelroRio_Validator.asmx), as the web reference's generator writes it: the service's
// calls of it were in the code, the proxy was not; only the methods that the service calls are written.
namespace PelroRio.Services.DCI.WR_VALIDATOR {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PelroRio_ValidatorSoap", Namespace="http://tempuri.org/")]
    public partial class PelroRio_Validator : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PelroRio_Validator() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_VALIDATOR_PelroRio_Validator;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsValidRequestHeader", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsValidRequestHeader(int EntityID, string LoginID, int ProductID, string ProductCode, string MachineIP, string RequestID, string SourceSystem, ref string ErrorCode, ref string ErrorMsg) {
            object[] results = this.Invoke("IsValidRequestHeader", new object[] {
                        EntityID,
                        LoginID,
                        ProductID,
                        ProductCode,
                        MachineIP,
                        RequestID,
                        SourceSystem,
                        ErrorCode,
                        ErrorMsg});
            ErrorCode = ((string)(results[1]));
            ErrorMsg = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }
}
