namespace DorsaZa.BTCJBMService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class I_BTCJBMClient : System.ServiceModel.ClientBase<DorsaZa.BTCJBMService.I_BTCJBM>, DorsaZa.BTCJBMService.I_BTCJBM {
        
        public Dc_FillCashAdjustCommonData[] Get_CommonDataDeatils() {
            return base.Channel.Get_CommonDataDeatils();
        }
        
        public System.Threading.Tasks.Task<Dc_FillCashAdjustCommonData[]> Get_CommonDataDeatilsAsync() {
            return base.Channel.Get_CommonDataDeatilsAsync();
        }
        
        public string[] GetAllRunningProcesses() {
            return base.Channel.GetAllRunningProcesses();
        }
        
        public System.Threading.Tasks.Task<string[]> GetAllRunningProcessesAsync() {
            return base.Channel.GetAllRunningProcessesAsync();
        }
        
        public bool ServiceExists(string ServiceName) {
            return base.Channel.ServiceExists(ServiceName);
        }
        
        public System.Threading.Tasks.Task<bool> ServiceExistsAsync(string ServiceName) {
            return base.Channel.ServiceExistsAsync(ServiceName);
        }
        
        public bool serviceIsRunning(string ServiceName) {
            return base.Channel.serviceIsRunning(ServiceName);
        }
        
        public System.Threading.Tasks.Task<bool> serviceIsRunningAsync(string ServiceName) {
            return base.Channel.serviceIsRunningAsync(ServiceName);
        }
        
        public Dc_FillCashAdjustCommonData[] Get_LogPath_CommonDataDeatils() {
            return base.Channel.Get_LogPath_CommonDataDeatils();
        }
        
        public System.Threading.Tasks.Task<Dc_FillCashAdjustCommonData[]> Get_LogPath_CommonDataDeatilsAsync() {
            return base.Channel.Get_LogPath_CommonDataDeatilsAsync();
        }
        
        public bool StopAllServices() {
            return base.Channel.StopAllServices();
        }
        
        public System.Threading.Tasks.Task<bool> StopAllServicesAsync() {
            return base.Channel.StopAllServicesAsync();
        }
        
        public bool StartBatch(string strBatchLocation, string strBatchName) {
            return base.Channel.StartBatch(strBatchLocation, strBatchName);
        }
        
        public System.Threading.Tasks.Task<bool> StartBatchAsync(string strBatchLocation, string strBatchName) {
            return base.Channel.StartBatchAsync(strBatchLocation, strBatchName);
        }
    }
}
