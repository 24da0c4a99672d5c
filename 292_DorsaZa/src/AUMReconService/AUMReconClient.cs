#pragma warning disable 1591

namespace DorsaZa.AUMReconService {
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AUMReconClient : System.ServiceModel.ClientBase<IAUMRecon>, IAUMRecon {
        
        public System.Data.DataSet Get_AUMRecon(string AsOfDate) {
            return base.Channel.Get_AUMRecon(AsOfDate);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> Get_AUMReconAsync(string AsOfDate) {
            return base.Channel.Get_AUMReconAsync(AsOfDate);
        }
    }
}
#pragma warning restore 1591
