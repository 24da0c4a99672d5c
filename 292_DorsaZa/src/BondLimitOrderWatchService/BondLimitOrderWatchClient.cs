namespace DorsaZa.BondLimitOrderWatchService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BondLimitOrderWatchClient : System.ServiceModel.ClientBase<DorsaZa.BondLimitOrderWatchService.IBondLimitOrderWatch>, DorsaZa.BondLimitOrderWatchService.IBondLimitOrderWatch {
        public BondLimitOrderDTO[] GetBondOrderPosition(string LoginID) {
            return base.Channel.GetBondOrderPosition(LoginID);
        }
        
        public System.Threading.Tasks.Task<BondLimitOrderDTO[]> GetBondOrderPositionAsync(string LoginID) {
            return base.Channel.GetBondOrderPositionAsync(LoginID);
        }
        
        public OrderPairs[] GetOrderPairForTrader(string LoginID, string UseTraderPairMappingInFXOrderWatch) {
            return base.Channel.GetOrderPairForTrader(LoginID, UseTraderPairMappingInFXOrderWatch);
        }
        
        public System.Threading.Tasks.Task<OrderPairs[]> GetOrderPairForTraderAsync(string LoginID, string UseTraderPairMappingInFXOrderWatch) {
            return base.Channel.GetOrderPairForTraderAsync(LoginID, UseTraderPairMappingInFXOrderWatch);
        }
    }
}
