/*
 * Adds blocking SOAP calls and a URL check to the proxy. DB_CheckISCustomerMapped and
 * DB_Get_DefaultPersonalSettingsInfo pack their arguments into an object array for Invoke and
 * unpack the reply array it returns. The completion callback turns the InvokeCompletedEventArgs
 * posted by InvokeAsync into typed event args for GetEnhancedYieldAndTotalYieldFromPremium.
 */
namespace PelroRio.Services.DCI.WR_DEALENTRY {
    
    // Members of the proxy that its other parts call and that were not in the code, in the generator's form: the
    // constructor's and Url's local-web-service check, the completion of GetEnhancedYieldAndTotalYieldFromPremiumAsync,
    // and the two calls that the service makes (DB_CheckISCustomerMapped, DB_Get_DefaultPersonalSettingsInfo).
    public partial class Web_DCD_Deal_Entry {
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the call ends; with no
        /// subscriber attached, the result, error and cancel flag are dropped.
        /// </summary>
        private void OnGetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted(object arg) {
            if ((this.GetEnhancedYieldAndTotalYieldFromPremiumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEnhancedYieldAndTotalYieldFromPremiumCompleted(this, new GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_CheckISCustomerMapped", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_CheckISCustomerMapped(string RMName, string CustomerName) {
            // Invoke finds this method's SOAP metadata through the name string, so the string must
            // equal the C# method name; an error reply from the service or a network failure
            // surfaces as an exception, not as a Database_Transaction_Response value.
            object[] results = this.Invoke("DB_CheckISCustomerMapped", new object[] {
                        RMName,
                        CustomerName});
            return ((Database_Transaction_Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_DefaultPersonalSettingsInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_DefaultPersonalSettingsInfo(string EntityID, string LoginID, string ObjectName, ref System.Data.DataTable dtPersonalSetting) {
            object[] results = this.Invoke("DB_Get_DefaultPersonalSettingsInfo", new object[] {
                        EntityID,
                        LoginID,
                        ObjectName,
                        dtPersonalSetting});
            // The current table is sent as the ref part of the request; results[0] is the return
            // code and results[1] the table the service sends back, so the caller's variable is
            // reassigned rather than filled.
            dtPersonalSetting = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty input yields false before any parsing; a relative or malformed string
            // reaches the Uri constructor, which throws UriFormatException.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
