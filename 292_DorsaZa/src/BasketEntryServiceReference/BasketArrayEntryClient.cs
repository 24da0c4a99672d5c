#pragma warning disable 1591

namespace DorsaZa.BasketEntryServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BasketArrayEntryClient : System.ServiceModel.ClientBase<IBasketArrayEntry>, IBasketArrayEntry {
        
        public string checkService(string checkerName) {
            return base.Channel.checkService(checkerName);
        }
        
        public System.Threading.Tasks.Task<string> checkServiceAsync(string checkerName) {
            return base.Channel.checkServiceAsync(checkerName);
        }
        
        public BasketEntryUIColumns[] getBasketEntryColumnDetails(long templateId) {
            return base.Channel.getBasketEntryColumnDetails(templateId);
        }
        
        public System.Threading.Tasks.Task<BasketEntryUIColumns[]> getBasketEntryColumnDetailsAsync(long templateId) {
            return base.Channel.getBasketEntryColumnDetailsAsync(templateId);
        }
        
        public BasketEntryDetails[] getBasketEntryDetails(long noteMasterid) {
            return base.Channel.getBasketEntryDetails(noteMasterid);
        }
        
        public System.Threading.Tasks.Task<BasketEntryDetails[]> getBasketEntryDetailsAsync(long noteMasterid) {
            return base.Channel.getBasketEntryDetailsAsync(noteMasterid);
        }
        
        public bool insertBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user) {
            return base.Channel.insertBasketEntryDetails(noteMasterid, basketDetails, user);
        }
        
        public System.Threading.Tasks.Task<bool> insertBasketEntryDetailsAsync(long noteMasterid, BasketEntryDetails[] basketDetails, string user) {
            return base.Channel.insertBasketEntryDetailsAsync(noteMasterid, basketDetails, user);
        }
        
        public bool updateBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user) {
            return base.Channel.updateBasketEntryDetails(noteMasterid, basketDetails, user);
        }
        
        public System.Threading.Tasks.Task<bool> updateBasketEntryDetailsAsync(long noteMasterid, BasketEntryDetails[] basketDetails, string user) {
            return base.Channel.updateBasketEntryDetailsAsync(noteMasterid, basketDetails, user);
        }
    }
}
#pragma warning restore 1591
