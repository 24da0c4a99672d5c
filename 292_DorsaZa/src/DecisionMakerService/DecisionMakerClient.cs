namespace DorsaZa.DecisionMakerService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DecisionMakerClient : System.ServiceModel.ClientBase<IDecisionMaker>, IDecisionMaker {
        
        public DC_DecisionMakerData[] GetDecisionMakerResponse_ConnectivityTool(DC_DecisionMaker_ConnectivityTool DC_DecisionMaker) {
            return base.Channel.GetDecisionMakerResponse_ConnectivityTool(DC_DecisionMaker);
        }
        
        public System.Threading.Tasks.Task<DC_DecisionMakerData[]> GetDecisionMakerResponse_ConnectivityToolAsync(DC_DecisionMaker_ConnectivityTool DC_DecisionMaker) {
            return base.Channel.GetDecisionMakerResponse_ConnectivityToolAsync(DC_DecisionMaker);
        }
        
        public DC_DecisionMakerData[] GetDecisionMakerResponse(DC_DecisionMaker DC_DecisionMaker) {
            return base.Channel.GetDecisionMakerResponse(DC_DecisionMaker);
        }
        
        public System.Threading.Tasks.Task<DC_DecisionMakerData[]> GetDecisionMakerResponseAsync(DC_DecisionMaker DC_DecisionMaker) {
            return base.Channel.GetDecisionMakerResponseAsync(DC_DecisionMaker);
        }
    }
}
