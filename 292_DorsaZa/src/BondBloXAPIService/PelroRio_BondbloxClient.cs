namespace DorsaZa.BondBloXAPIService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRio_BondbloxClient : System.ServiceModel.ClientBase<DorsaZa.BondBloXAPIService.IPelroRio_Bondblox>, DorsaZa.BondBloXAPIService.IPelroRio_Bondblox {
        public string marketData(string bexSymbol) {
            return base.Channel.marketData(bexSymbol);
        }
        public System.Threading.Tasks.Task<string> marketDataAsync(string bexSymbol) {
            return base.Channel.marketDataAsync(bexSymbol);
        }
        public string orders(string ro_id, string UserID) {
            return base.Channel.orders(ro_id, UserID);
        }
        public System.Threading.Tasks.Task<string> ordersAsync(string ro_id, string UserID) {
            return base.Channel.ordersAsync(ro_id, UserID);
        }
        public string orderDetails(string orderID) {
            return base.Channel.orderDetails(orderID);
        }
        public System.Threading.Tasks.Task<string> orderDetailsAsync(string orderID) {
            return base.Channel.orderDetailsAsync(orderID);
        }


        public string Update_CreateDeal( string strOrderDeatils, string orderID)
        {
            return base.Channel.Update_CreateDeal(strOrderDeatils, orderID);
        }
        public System.Threading.Tasks.Task<string> Update_CreateDealAsync(string strOrderDeatils, string orderID)
        {
            return base.Channel.Update_CreateDealAsync(strOrderDeatils, orderID);
        }

        public string GetAuthParam(string URL)
        {
            return base.Channel.GetAuthParam(URL);
        }

        public System.Threading.Tasks.Task<string> GetAuthParamAsync(string URL)
        {
            return base.Channel.GetAuthParamAsync(URL);
        }
    }
}
