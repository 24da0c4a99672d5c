namespace DorsaZa.CurrencyRatioMasterService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class I_CurrencyRatioMasterClient : System.ServiceModel.ClientBase<DorsaZa.CurrencyRatioMasterService.I_CurrencyRatioMaster>, DorsaZa.CurrencyRatioMasterService.I_CurrencyRatioMaster {
        public DC_CurrencyRatioMaster[] GetCurrencyRatioMaster() {
            return base.Channel.GetCurrencyRatioMaster();
        }
        
        public System.Threading.Tasks.Task<DC_CurrencyRatioMaster[]> GetCurrencyRatioMasterAsync() {
            return base.Channel.GetCurrencyRatioMasterAsync();
        }
        
        public bool Get_UpdateCurrencyRatio(DC_CurrencyRatioMaster[] records, string ID) {
            return base.Channel.Get_UpdateCurrencyRatio(records, ID);
        }
        
        public System.Threading.Tasks.Task<bool> Get_UpdateCurrencyRatioAsync(DC_CurrencyRatioMaster[] records, string ID) {
            return base.Channel.Get_UpdateCurrencyRatioAsync(records, ID);
        }
    }
}
