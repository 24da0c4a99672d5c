#pragma warning disable 1591

namespace DorsaZa.CcyPairThresholdService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PCICcyPairThresholdSetupClient : System.ServiceModel.ClientBase<IPCICcyPairThresholdSetup>, IPCICcyPairThresholdSetup {
        
        public bool InsertUpdateCcyPairThreshold(PCICcyPairThresholdSetupDTO CcyPairThreshold) {
            return base.Channel.InsertUpdateCcyPairThreshold(CcyPairThreshold);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateCcyPairThresholdAsync(PCICcyPairThresholdSetupDTO CcyPairThreshold) {
            return base.Channel.InsertUpdateCcyPairThresholdAsync(CcyPairThreshold);
        }
        
        public PCICcyPairThresholdSetupDTO[] Get_CcyPairThresholdInfo(int I_EntityId, int iProductId) {
            return base.Channel.Get_CcyPairThresholdInfo(I_EntityId, iProductId);
        }
        
        public System.Threading.Tasks.Task<PCICcyPairThresholdSetupDTO[]> Get_CcyPairThresholdInfoAsync(int I_EntityId, int iProductId) {
            return base.Channel.Get_CcyPairThresholdInfoAsync(I_EntityId, iProductId);
        }
        
        public FillAssetsPairControlResponse[] FillAssetsPairControl() {
            return base.Channel.FillAssetsPairControl();
        }
        
        public System.Threading.Tasks.Task<FillAssetsPairControlResponse[]> FillAssetsPairControlAsync() {
            return base.Channel.FillAssetsPairControlAsync();
        }
        
        public bool Delete_CcyPairThreshold(PCICcyPairThresholdSetupDTO CcyPairThreshold) {
            return base.Channel.Delete_CcyPairThreshold(CcyPairThreshold);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_CcyPairThresholdAsync(PCICcyPairThresholdSetupDTO CcyPairThreshold) {
            return base.Channel.Delete_CcyPairThresholdAsync(CcyPairThreshold);
        }
    }
}

#pragma warning restore 1591
