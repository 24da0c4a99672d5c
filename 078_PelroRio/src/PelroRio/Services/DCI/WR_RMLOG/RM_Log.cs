// The proxy of the RM log web service (RM_Log.asmx), as the web reference's generator writes it: the service's
// calls of it were in the code, the proxy was not; only the methods that the service calls are written.
namespace PelroRio.Services.DCI.WR_RMLOG {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RM_LogSoap", Namespace="http://tempuri.org/")]
    public partial class RM_Log : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public RM_Log() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_RMLOG_RM_Log;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_Entity_Details", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_Entity_Details(string LoginID, ref System.Data.DataTable dtEntity) {
            object[] results = this.Invoke("DB_Get_Entity_Details", new object[] {
                        LoginID,
                        dtEntity});
            dtEntity = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_CustomerDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double DB_Get_CustomerDetails(string EntityID, ref System.Data.DataTable dtCustomer) {
            object[] results = this.Invoke("DB_Get_CustomerDetails", new object[] {
                        EntityID,
                        dtCustomer});
            dtCustomer = ((System.Data.DataTable)(results[1]));
            return ((double)(results[0]));
        }
    }
}
