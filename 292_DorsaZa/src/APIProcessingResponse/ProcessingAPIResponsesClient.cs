namespace DorsaZa.APIProcessingResponse {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProcessingAPIResponsesClient : System.ServiceModel.ClientBase<DorsaZa.APIProcessingResponse.IProcessingAPIResponses>, DorsaZa.APIProcessingResponse.IProcessingAPIResponses {
        
        public bool GetAPIFromCommonData(string EntityID, string CommonDataType) {
            return base.Channel.GetAPIFromCommonData(EntityID, CommonDataType);
        }
        
        public System.Threading.Tasks.Task<bool> GetAPIFromCommonDataAsync(string EntityID, string CommonDataType) {
            return base.Channel.GetAPIFromCommonDataAsync(EntityID, CommonDataType);
        }
    }
}
