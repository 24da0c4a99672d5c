namespace DorsaZa.CreditLimit {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FXPFESTDCCFClient : System.ServiceModel.ClientBase<DorsaZa.CreditLimit.IFXPFESTDCCF>, DorsaZa.CreditLimit.IFXPFESTDCCF {
        public DorsaZa.CreditLimit.PFESTDGridDetails[] web_FillPFESTDGrid(string CCFType, string CCYPair, string Direction) {
            return base.Channel.web_FillPFESTDGrid(CCFType, CCYPair, Direction);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CreditLimit.PFESTDGridDetails[]> web_FillPFESTDGridAsync(string CCFType, string CCYPair, string Direction) {
            return base.Channel.web_FillPFESTDGridAsync(CCFType, CCYPair, Direction);
        }
        
        public DorsaZa.CreditLimit.PFESTDInputDetailsForInsertUpdateResponse web_InsertPFESTD(DorsaZa.CreditLimit.PFESTDInputDetailsForInsertUpdate PFEData) {
            return base.Channel.web_InsertPFESTD(PFEData);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CreditLimit.PFESTDInputDetailsForInsertUpdateResponse> web_InsertPFESTDAsync(DorsaZa.CreditLimit.PFESTDInputDetailsForInsertUpdate PFEData) {
            return base.Channel.web_InsertPFESTDAsync(PFEData);
        }
        
        public bool web_DeletePFESTD(DorsaZa.CreditLimit.PFESTDInputDetailsForDelete PFEDataDelete) {
            return base.Channel.web_DeletePFESTD(PFEDataDelete);
        }
        
        public System.Threading.Tasks.Task<bool> web_DeletePFESTDAsync(DorsaZa.CreditLimit.PFESTDInputDetailsForDelete PFEDataDelete) {
            return base.Channel.web_DeletePFESTDAsync(PFEDataDelete);
        }
        
        public DorsaZa.CreditLimit.DCGetCurrencyPairs[] GetCurrencyPairs() {
            return base.Channel.GetCurrencyPairs();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CreditLimit.DCGetCurrencyPairs[]> GetCurrencyPairsAsync() {
            return base.Channel.GetCurrencyPairsAsync();
        }
    }
}
