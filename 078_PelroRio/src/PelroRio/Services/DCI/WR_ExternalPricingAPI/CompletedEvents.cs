// The completion events of the asynchronous calls of the web reference, as the proxy generator writes them:
// the proxy in this folder raises them, and their types were not in the code.
namespace PelroRio.Services.DCI.WR_ExternalPricingAPI {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDCXPricing_FenicsAPICompletedEventHandler(object sender, GetDCXPricing_FenicsAPICompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventHandler(object sender, GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetDCXPricing_FenicsAPICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDCXPricing_FenicsAPICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
}
