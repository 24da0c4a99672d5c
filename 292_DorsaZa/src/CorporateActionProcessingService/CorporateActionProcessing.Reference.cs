#pragma warning disable 1591

namespace DorsaZa.CorporateActionProcessingService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorporateActionProcessingClient : System.ServiceModel.ClientBase<ICorporateActionProcessing>, ICorporateActionProcessing {
        
        public DC_NMInfo[] GetDetailsForNMID(long NMID) {
            return base.Channel.GetDetailsForNMID(NMID);
        }
        
        public System.Threading.Tasks.Task<DC_NMInfo[]> GetDetailsForNMIDAsync(long NMID) {
            return base.Channel.GetDetailsForNMIDAsync(NMID);
        }
        
        public DC_FillGrid[] FillGrid(string underlying, string expiryDate, string notemasterid) {
            return base.Channel.FillGrid(underlying, expiryDate, notemasterid);
        }
        
        public System.Threading.Tasks.Task<DC_FillGrid[]> FillGridAsync(string underlying, string expiryDate, string notemasterid) {
            return base.Channel.FillGridAsync(underlying, expiryDate, notemasterid);
        }
        
        public bool insertMutationsForCorpAct(DC_RuleHistory_Audit[] ds, string Created_By, long CorpActNMID) {
            return base.Channel.insertMutationsForCorpAct(ds, Created_By, CorpActNMID);
        }
        
        public System.Threading.Tasks.Task<bool> insertMutationsForCorpActAsync(DC_RuleHistory_Audit[] ds, string Created_By, long CorpActNMID) {
            return base.Channel.insertMutationsForCorpActAsync(ds, Created_By, CorpActNMID);
        }
    }
}

#pragma warning restore 1591
