namespace DorsaZa.AFBStaticsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AFBStaticsClient : System.ServiceModel.ClientBase<DorsaZa.AFBStaticsService.IAFBStatics>, DorsaZa.AFBStaticsService.IAFBStatics {
        
        public string XMLData(string mode) {
            return base.Channel.XMLData(mode);
        }
        
        public System.Threading.Tasks.Task<string> XMLDataAsync(string mode) {
            return base.Channel.XMLDataAsync(mode);
        }
    }
}
