// The proxy of the static data web service (PELRORIO_WEBSRV_StaticData.asmx), as the web reference's generator writes it: the service's
// calls of it were in the code, the proxy was not; only the methods that the service calls are written.
namespace PelroRio.Services.DCI.WR_STATIC {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PELRORIO_WEBSRV_StaticDataSoap", Namespace="http://tempuri.org/")]
    public partial class PELRORIO_WEBSRV_StaticData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PELRORIO_WEBSRV_StaticData() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_STATIC_PELRORIO_WEBSRV_StaticData;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetTenorListByProductCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetTenorListByProductCode(string EntityID, string ProductCode, ref System.Data.DataTable dtTenor) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetTenorListByProductCode", new object[] {
                        EntityID,
                        ProductCode,
                        dtTenor});
            dtTenor = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetTradableValueDaysList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetTradableValueDaysList(string EntityID, string CurrencyPair, ref System.Data.DataTable dtValueDays) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetTradableValueDaysList", new object[] {
                        EntityID,
                        CurrencyPair,
                        dtValueDays});
            dtValueDays = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM(string EnableMultiEntity, string EntityID, string LoginID, string LoginEntityID, string EntityCode, ref System.Data.DataTable dtRM) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM", new object[] {
                        EnableMultiEntity,
                        EntityID,
                        LoginID,
                        LoginEntityID,
                        EntityCode,
                        dtRM});
            dtRM = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_NLRC_RMDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_Get_NLRC_RMDetails(string EntityID, string RMName, string BookName, ref System.Data.DataTable dtRM) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_NLRC_RMDetails", new object[] {
                        EntityID,
                        RMName,
                        BookName,
                        dtRM});
            dtRM = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetBookDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetBookDetails(string EntityID, string BookName, string BookCode, ref System.Data.DataTable dtBook) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetBookDetails", new object[] {
                        EntityID,
                        BookName,
                        BookCode,
                        dtBook});
            dtBook = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetDealingRM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetDealingRM(string EntityID, string RMName, string BookName, ref System.Data.DataTable dtRM) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetDealingRM", new object[] {
                        EntityID,
                        RMName,
                        BookName,
                        dtRM});
            dtRM = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetDealingRMDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetDealingRMDetails(string EntityID, string EnableGroupBasedMapping, string LoginID, string RMName, string BookName, string StoreID, ref System.Data.DataTable dtRM) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetDealingRMDetails", new object[] {
                        EntityID,
                        EnableGroupBasedMapping,
                        LoginID,
                        RMName,
                        BookName,
                        StoreID,
                        dtRM});
            dtRM = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetDefault_Book_and_RM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetDefault_Book_and_RM(string CustomerID, ref System.Data.DataTable dtBookRM) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetDefault_Book_and_RM", new object[] {
                        CustomerID,
                        dtBookRM});
            dtBookRM = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCustomerProductSubscription", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetCustomerProductSubscription(string CustomerID, ref System.Data.DataTable dtSubscription) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCustomerProductSubscription", new object[] {
                        CustomerID,
                        dtSubscription});
            dtSubscription = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetOptionCut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetOptionCut(ref System.Data.DataTable dtOptionCut) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetOptionCut", new object[] {
                        dtOptionCut});
            dtOptionCut = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPersonalSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPersonalSettings(string ObjectName, string LoginID, string EntityID, ref System.Data.DataTable dtSettings) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPersonalSettings", new object[] {
                        ObjectName,
                        LoginID,
                        EntityID,
                        dtSettings});
            dtSettings = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
    }
}
