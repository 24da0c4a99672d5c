namespace DorsaZa.CustomerOnboardingService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerOnboardingClient : System.ServiceModel.ClientBase<ICustomerOnboarding>, ICustomerOnboarding {
        public bool InsertJSON(string JSON, string UserParam) {
            return Channel.InsertJSON(JSON, UserParam);
        }

        public System.Threading.Tasks.Task<bool> InsertJSONAsync(string JSON, string UserParam) {
            return Channel.InsertJSONAsync(JSON, UserParam);
        }

        public string GetData(string UserParam) {
            return Channel.GetData(UserParam);
        }

        public System.Threading.Tasks.Task<string> GetDataAsync(string UserParam) {
            return Channel.GetDataAsync(UserParam);
        }

        public string GetLastUpdatedPage(string UserParam) {
            return Channel.GetLastUpdatedPage(UserParam);
        }

        public System.Threading.Tasks.Task<string> GetLastUpdatedPageAsync(string UserParam) {
            return Channel.GetLastUpdatedPageAsync(UserParam);
        }

        public bool UpdateOnboardingData(string LoginId1, string LoginId2, string NoteMasterId, string Portfolio) {
            return Channel.UpdateOnboardingData(LoginId1, LoginId2, NoteMasterId, Portfolio);
        }

        public System.Threading.Tasks.Task<bool> UpdateOnboardingDataAsync(string LoginId1, string LoginId2, string NoteMasterId, string Portfolio) {
            return Channel.UpdateOnboardingDataAsync(LoginId1, LoginId2, NoteMasterId, Portfolio);
        }

        public string PortfolioSubAccountDetails(string Portfolio, string NoteMasterId, string Misc1, string Misc2) {
            return Channel.PortfolioSubAccountDetails(Portfolio, NoteMasterId, Misc1, Misc2);
        }

        public System.Threading.Tasks.Task<string> PortfolioSubAccountDetailsAsync(string Portfolio, string NoteMasterId, string Misc1, string Misc2) {
            return Channel.PortfolioSubAccountDetailsAsync(Portfolio, NoteMasterId, Misc1, Misc2);
        }

        public bool InsertSubAccount(string LoginId1, string LoginId2, string Portfolio) {
            return Channel.InsertSubAccount(LoginId1, LoginId2, Portfolio);
        }

        public System.Threading.Tasks.Task<bool> InsertSubAccountAsync(string LoginId1, string LoginId2, string Portfolio) {
            return Channel.InsertSubAccountAsync(LoginId1, LoginId2, Portfolio);
        }
    }
}
