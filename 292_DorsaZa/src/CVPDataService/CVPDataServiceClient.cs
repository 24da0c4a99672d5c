namespace DorsaZa.CVPDataService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CVPDataServiceClient : System.ServiceModel.ClientBase<ICVPDataService>, ICVPDataService {
        
        public CVPResponse GetData(CVPRequest Request) {
            return base.Channel.GetData(Request);
        }
        
        public System.Threading.Tasks.Task<CVPResponse> GetDataAsync(CVPRequest Request) {
            return base.Channel.GetDataAsync(Request);
        }
    }
}
