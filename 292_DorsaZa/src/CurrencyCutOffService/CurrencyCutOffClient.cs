namespace DorsaZa.CurrencyCutOffService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CurrencyCutOffClient : System.ServiceModel.ClientBase<DorsaZa.CurrencyCutOffService.ICurrencyCutOff>, DorsaZa.CurrencyCutOffService.ICurrencyCutOff {
        public DorsaZa.CurrencyCutOffService.CurrencyCutOffDetail[] GetCurrencyCutOffDetail(string EntityID) {
            return base.Channel.GetCurrencyCutOffDetail(EntityID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CurrencyCutOffService.CurrencyCutOffDetail[]> GetCurrencyCutOffDetailAsync(string EntityID) {
            return base.Channel.GetCurrencyCutOffDetailAsync(EntityID);
        }
        
        public DorsaZa.CurrencyCutOffService.CurrencyCutOffCurrencyCode[] GetCurrencyCutOffCurrencyCode() {
            return base.Channel.GetCurrencyCutOffCurrencyCode();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CurrencyCutOffService.CurrencyCutOffCurrencyCode[]> GetCurrencyCutOffCurrencyCodeAsync() {
            return base.Channel.GetCurrencyCutOffCurrencyCodeAsync();
        }
        
        public bool CheckDuplicate(string ID, string Ccy, string EntityID) {
            return base.Channel.CheckDuplicate(ID, Ccy, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicateAsync(string ID, string Ccy, string EntityID) {
            return base.Channel.CheckDuplicateAsync(ID, Ccy, EntityID);
        }
        
        public bool InsertUpdateCurrencyCutOff(DorsaZa.CurrencyCutOffService.CurrencyCutOffDetail[] strAddQueue) {
            return base.Channel.InsertUpdateCurrencyCutOff(strAddQueue);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateCurrencyCutOffAsync(DorsaZa.CurrencyCutOffService.CurrencyCutOffDetail[] strAddQueue) {
            return base.Channel.InsertUpdateCurrencyCutOffAsync(strAddQueue);
        }
        
        public bool DeleteCurrencyCutOff(string Id, string EntityID) {
            return base.Channel.DeleteCurrencyCutOff(Id, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteCurrencyCutOffAsync(string Id, string EntityID) {
            return base.Channel.DeleteCurrencyCutOffAsync(Id, EntityID);
        }
    }
}
