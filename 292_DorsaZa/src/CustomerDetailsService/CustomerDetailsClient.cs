namespace DorsaZa.CustomerDetailsService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerDetailsClient : System.ServiceModel.ClientBase<ICustomerDetails>, ICustomerDetails {
        public Get_NoteDealsDetails[] DB_Get_Transaction_Details(string Customer_Id) {
            return Channel.DB_Get_Transaction_Details(Customer_Id);
        }

        public System.Threading.Tasks.Task<Get_NoteDealsDetails[]> DB_Get_Transaction_DetailsAsync(string Customer_Id) {
            return Channel.DB_Get_Transaction_DetailsAsync(Customer_Id);
        }

        public string DB_Get_CustomerName(string CustomerId) {
            return Channel.DB_Get_CustomerName(CustomerId);
        }

        public System.Threading.Tasks.Task<string> DB_Get_CustomerNameAsync(string CustomerId) {
            return Channel.DB_Get_CustomerNameAsync(CustomerId);
        }

        public Get_SSIDefaultsDetails[] DB_Get_SSIDefault_Details(string CustomerId) {
            return Channel.DB_Get_SSIDefault_Details(CustomerId);
        }

        public System.Threading.Tasks.Task<Get_SSIDefaultsDetails[]> DB_Get_SSIDefault_DetailsAsync(string CustomerId) {
            return Channel.DB_Get_SSIDefault_DetailsAsync(CustomerId);
        }

        public ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent) {
            return Channel.ReadAllProductAllEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
        }

        public System.Threading.Tasks.Task<ReadAllProductAllEventContracts[]> ReadAllProductAllEventAsync(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent) {
            return Channel.ReadAllProductAllEventAsync(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
        }
    }
}
