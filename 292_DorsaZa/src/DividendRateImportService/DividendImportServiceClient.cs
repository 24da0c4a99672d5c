namespace DorsaZa.DividendRateImportService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DividendImportServiceClient : System.ServiceModel.ClientBase<IDividendImportService>, IDividendImportService {
        
        public string GenerateFilesFromByte(byte[] FileData, long ientity, string name) {
            return base.Channel.GenerateFilesFromByte(FileData, ientity, name);
        }
        
        public System.Threading.Tasks.Task<string> GenerateFilesFromByteAsync(byte[] FileData, long ientity, string name) {
            return base.Channel.GenerateFilesFromByteAsync(FileData, ientity, name);
        }
        
        public bool saveDividend(string sXMLExcel) {
            return base.Channel.saveDividend(sXMLExcel);
        }
        
        public System.Threading.Tasks.Task<bool> saveDividendAsync(string sXMLExcel) {
            return base.Channel.saveDividendAsync(sXMLExcel);
        }
        
        public string GetDivideneRate() {
            return base.Channel.GetDivideneRate();
        }
        
        public System.Threading.Tasks.Task<string> GetDivideneRateAsync() {
            return base.Channel.GetDivideneRateAsync();
        }
    }
}
