#pragma warning disable 1591

namespace DorsaZa.CorelationMatrixImportService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorelationMatrixImportServiceClient : System.ServiceModel.ClientBase<ICorelationMatrixImportService>, ICorelationMatrixImportService {
        
        public string GenerateFilesFromByte(byte[] FileData, long ientity, string name) {
            return base.Channel.GenerateFilesFromByte(FileData, ientity, name);
        }
        
        public System.Threading.Tasks.Task<string> GenerateFilesFromByteAsync(byte[] FileData, long ientity, string name) {
            return base.Channel.GenerateFilesFromByteAsync(FileData, ientity, name);
        }
        
        public bool saveCorelationMatrix(string sXMLExcel) {
            return base.Channel.saveCorelationMatrix(sXMLExcel);
        }
        
        public System.Threading.Tasks.Task<bool> saveCorelationMatrixAsync(string sXMLExcel) {
            return base.Channel.saveCorelationMatrixAsync(sXMLExcel);
        }
        
        public string GetCorrelationMatrix() {
            return base.Channel.GetCorrelationMatrix();
        }
        
        public System.Threading.Tasks.Task<string> GetCorrelationMatrixAsync() {
            return base.Channel.GetCorrelationMatrixAsync();
        }
    }
}

#pragma warning restore 1591
