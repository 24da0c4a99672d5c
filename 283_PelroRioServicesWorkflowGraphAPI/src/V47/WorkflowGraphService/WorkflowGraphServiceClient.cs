namespace PelroRio.Services.WorkflowGraphAPI.V47.WorkflowGraphService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WorkflowGraphServiceClient : System.ServiceModel.ClientBase<IWorkflowGraphService>, IWorkflowGraphService {
        public WorkflowGraphServiceClient() {
        }
        public WorkflowGraphServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        public WorkflowGraphServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public WorkflowGraphServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public WorkflowGraphServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetWorkflowNodes(string WorkFlowTypeId) {
            return base.Channel.GetWorkflowNodes(WorkFlowTypeId);
        }
        
        public System.Threading.Tasks.Task<string> GetWorkflowNodesAsync(string WorkFlowTypeId) {
            return base.Channel.GetWorkflowNodesAsync(WorkFlowTypeId);
        }
        
        public string GetWorkflowNodes_QMovement(string TokenId) {
            return base.Channel.GetWorkflowNodes_QMovement(TokenId);
        }
        
        public System.Threading.Tasks.Task<string> GetWorkflowNodes_QMovementAsync(string TokenId) {
            return base.Channel.GetWorkflowNodes_QMovementAsync(TokenId);
        }
        
        public string GetWorkflowLinks(string WorkFlowTypeId) {
            return base.Channel.GetWorkflowLinks(WorkFlowTypeId);
        }
        
        public System.Threading.Tasks.Task<string> GetWorkflowLinksAsync(string WorkFlowTypeId) {
            return base.Channel.GetWorkflowLinksAsync(WorkFlowTypeId);
        }
        
        public string GetWorkflowTitle(string WTM_ID) {
            return base.Channel.GetWorkflowTitle(WTM_ID);
        }
        
        public System.Threading.Tasks.Task<string> GetWorkflowTitleAsync(string WTM_ID) {
            return base.Channel.GetWorkflowTitleAsync(WTM_ID);
        }
        
        public string Update_WorkFlowGraph_Coordinates(string WorkFlowData) {
            return base.Channel.Update_WorkFlowGraph_Coordinates(WorkFlowData);
        }
        
        public System.Threading.Tasks.Task<string> Update_WorkFlowGraph_CoordinatesAsync(string WorkFlowData) {
            return base.Channel.Update_WorkFlowGraph_CoordinatesAsync(WorkFlowData);
        }
        
        public string Get_QueueMovementHistory(string TokenId, string LoginId) {
            return base.Channel.Get_QueueMovementHistory(TokenId, LoginId);
        }
        
        public System.Threading.Tasks.Task<string> Get_QueueMovementHistoryAsync(string TokenId, string LoginId) {
            return base.Channel.Get_QueueMovementHistoryAsync(TokenId, LoginId);
        }
    }
}
