namespace DorsaZa.CustomerDormancyService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerDormancyClient : System.ServiceModel.ClientBase<ICustomerDormancy>, ICustomerDormancy {
        public CUSTOMER_TRANSACTION_SUMMARY_DETAILS[] Get_And_Show_Customer_Transaction_Summary(string strCustomerID) {
            return Channel.Get_And_Show_Customer_Transaction_Summary(strCustomerID);
        }

        public System.Threading.Tasks.Task<CUSTOMER_TRANSACTION_SUMMARY_DETAILS[]> Get_And_Show_Customer_Transaction_SummaryAsync(string strCustomerID) {
            return Channel.Get_And_Show_Customer_Transaction_SummaryAsync(strCustomerID);
        }
    }
}
