namespace DorsaZa.DealOrderDetails {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ViewDealDetailsClient : System.ServiceModel.ClientBase<IViewDealDetails>, IViewDealDetails {
        
        public TrancheDetails[] GetTrancheDetails(string value) {
            return base.Channel.GetTrancheDetails(value);
        }
        
        public System.Threading.Tasks.Task<TrancheDetails[]> GetTrancheDetailsAsync(string value) {
            return base.Channel.GetTrancheDetailsAsync(value);
        }
        
        public OrderDetails[] GetOrderDetails(string value) {
            return base.Channel.GetOrderDetails(value);
        }
        
        public System.Threading.Tasks.Task<OrderDetails[]> GetOrderDetailsAsync(string value) {
            return base.Channel.GetOrderDetailsAsync(value);
        }
        
        public string GetTemplateCode(string Note_ID) {
            return base.Channel.GetTemplateCode(Note_ID);
        }
        
        public System.Threading.Tasks.Task<string> GetTemplateCodeAsync(string Note_ID) {
            return base.Channel.GetTemplateCodeAsync(Note_ID);
        }
    }
}
