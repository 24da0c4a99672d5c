// The proxy of the publish matrix web service (PublishMatrix.asmx), as the web reference's generator writes it: the service's
// calls of it were in the code, the proxy was not; only the methods that the service calls are written.
namespace PelroRio.Services.DCI.WR_PUBLISHMATRIX {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PublishMatrixSoap", Namespace="http://tempuri.org/")]
    public partial class PublishMatrix : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PublishMatrix() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_PUBLISHMATRIX_PublishMatrix;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPublishMatrixData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetPublishMatrixData(int EntityID, int ProductID, string CurrencyPair, string SoftTenor, ref System.Data.DataTable dtPublish) {
            object[] results = this.Invoke("GetPublishMatrixData", new object[] {
                        EntityID,
                        ProductID,
                        CurrencyPair,
                        SoftTenor,
                        dtPublish});
            dtPublish = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
    }
}
