namespace DorsaZa.BoardSpreadSetupService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BoardSpreadSetupClient : System.ServiceModel.ClientBase<DorsaZa.BoardSpreadSetupService.IBoardSpreadSetup>, DorsaZa.BoardSpreadSetupService.IBoardSpreadSetup {
        public CurrencyPair_DC[] GetCurrencyPair() {
            return base.Channel.GetCurrencyPair();
        }
        
        public System.Threading.Tasks.Task<CurrencyPair_DC[]> GetCurrencyPairAsync() {
            return base.Channel.GetCurrencyPairAsync();
        }
        
        public BoardSpreadSetupDetails_DC[] GetBoardSpreadSetupDetails(string EntityID, string CurrencyPair, string LoginID, bool updcheck) {
            return base.Channel.GetBoardSpreadSetupDetails(EntityID, CurrencyPair, LoginID, updcheck);
        }
        
        public System.Threading.Tasks.Task<BoardSpreadSetupDetails_DC[]> GetBoardSpreadSetupDetailsAsync(string EntityID, string CurrencyPair, string LoginID, bool updcheck) {
            return base.Channel.GetBoardSpreadSetupDetailsAsync(EntityID, CurrencyPair, LoginID, updcheck);
        }
        
        public bool CheckDuplicate(string ID, string CcyPair_ID, string EntityID) {
            return base.Channel.CheckDuplicate(ID, CcyPair_ID, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicateAsync(string ID, string CcyPair_ID, string EntityID) {
            return base.Channel.CheckDuplicateAsync(ID, CcyPair_ID, EntityID);
        }
        
        public bool InsertUpdateBoardSpreadSetup(BoardSpreadSetupDetails_DC[] strAddQueue) {
            return base.Channel.InsertUpdateBoardSpreadSetup(strAddQueue);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateBoardSpreadSetupAsync(BoardSpreadSetupDetails_DC[] strAddQueue) {
            return base.Channel.InsertUpdateBoardSpreadSetupAsync(strAddQueue);
        }
        
        public bool DeleteBoardSpreadSetup(string Id, string EntityID) {
            return base.Channel.DeleteBoardSpreadSetup(Id, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteBoardSpreadSetupAsync(string Id, string EntityID) {
            return base.Channel.DeleteBoardSpreadSetupAsync(Id, EntityID);
        }
    }
}
