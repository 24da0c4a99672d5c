namespace DorsaZa.DFOService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DFOClient : System.ServiceModel.ClientBase<IDFO>, IDFO {
        
        public System.Data.DataSet getOrderForDealer(string ServerDate, string ToDate, long CustomerID, string AllowDateFilter) {
            return base.Channel.getOrderForDealer(ServerDate, ToDate, CustomerID, AllowDateFilter);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getOrderForDealerAsync(string ServerDate, string ToDate, long CustomerID, string AllowDateFilter) {
            return base.Channel.getOrderForDealerAsync(ServerDate, ToDate, CustomerID, AllowDateFilter);
        }
        
        public System.Data.DataSet getOrderForCustomer(string ServerDate) {
            return base.Channel.getOrderForCustomer(ServerDate);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getOrderForCustomerAsync(string ServerDate) {
            return base.Channel.getOrderForCustomerAsync(ServerDate);
        }
    }
}
