namespace DorsaZa.ApplicationDetailsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ApplicationDetailsClient : System.ServiceModel.ClientBase<DorsaZa.ApplicationDetailsService.IApplicationDetails>, DorsaZa.ApplicationDetailsService.IApplicationDetails {
        
        public DorsaZa.ApplicationDetailsService.DC_ApplicationDetails[] GetApplicationDetailsData(string ApplicationId) {
            return base.Channel.GetApplicationDetailsData(ApplicationId);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.ApplicationDetailsService.DC_ApplicationDetails[]> GetApplicationDetailsDataAsync(string ApplicationId) {
            return base.Channel.GetApplicationDetailsDataAsync(ApplicationId);
        }
        
        public DorsaZa.ApplicationDetailsService.DC_ApplicantFields[] Get_ApplicantDetails(string ApplicationId) {
            return base.Channel.Get_ApplicantDetails(ApplicationId);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.ApplicationDetailsService.DC_ApplicantFields[]> Get_ApplicantDetailsAsync(string ApplicationId) {
            return base.Channel.Get_ApplicantDetailsAsync(ApplicationId);
        }
        
        public DorsaZa.ApplicationDetailsService.DC_ProductFields[] Get_Product_Fields(string ApplicationId) {
            return base.Channel.Get_Product_Fields(ApplicationId);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.ApplicationDetailsService.DC_ProductFields[]> Get_Product_FieldsAsync(string ApplicationId) {
            return base.Channel.Get_Product_FieldsAsync(ApplicationId);
        }
    }
}
