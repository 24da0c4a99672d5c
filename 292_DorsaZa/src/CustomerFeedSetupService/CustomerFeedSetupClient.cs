namespace DorsaZa.CustomerFeedSetupService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerFeedSetupClient : System.ServiceModel.ClientBase<ICustomerFeedSetup>, ICustomerFeedSetup {
        public CustomerData[] GetCustomerData() {
            return Channel.GetCustomerData();
        }

        public System.Threading.Tasks.Task<CustomerData[]> GetCustomerDataAsync() {
            return Channel.GetCustomerDataAsync();
        }

        public CustomerDetailsData[] GetCustomerDetailsData(string entityID, string loginID) {
            return Channel.GetCustomerDetailsData(entityID, loginID);
        }

        public System.Threading.Tasks.Task<CustomerDetailsData[]> GetCustomerDetailsDataAsync(string entityID, string loginID) {
            return Channel.GetCustomerDetailsDataAsync(entityID, loginID);
        }

        public bool InsertNewCustomerData(InsertCustomerData[] oInsertReq) {
            return Channel.InsertNewCustomerData(oInsertReq);
        }

        public System.Threading.Tasks.Task<bool> InsertNewCustomerDataAsync(InsertCustomerData[] oInsertReq) {
            return Channel.InsertNewCustomerDataAsync(oInsertReq);
        }

        public bool DeleteCustomerData(string customerID) {
            return Channel.DeleteCustomerData(customerID);
        }

        public System.Threading.Tasks.Task<bool> DeleteCustomerDataAsync(string customerID) {
            return Channel.DeleteCustomerDataAsync(customerID);
        }
    }
}
