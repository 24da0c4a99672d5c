namespace PelroRio.Services.WorkflowGraphAPI.V47.WorkflowGraphService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WorkflowGraphService.IWorkflowGraphService")]
    public interface IWorkflowGraphService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodesResponse")]
        string GetWorkflowNodes(string WorkFlowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodesResponse")]
        System.Threading.Tasks.Task<string> GetWorkflowNodesAsync(string WorkFlowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes_QMovement", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes_QMovementResponse")]
        string GetWorkflowNodes_QMovement(string TokenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes_QMovement", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowNodes_QMovementResponse")]
        System.Threading.Tasks.Task<string> GetWorkflowNodes_QMovementAsync(string TokenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowLinks", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowLinksResponse")]
        string GetWorkflowLinks(string WorkFlowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowLinks", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowLinksResponse")]
        System.Threading.Tasks.Task<string> GetWorkflowLinksAsync(string WorkFlowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowTitle", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowTitleResponse")]
        string GetWorkflowTitle(string WTM_ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/GetWorkflowTitle", ReplyAction="http://tempuri.org/IWorkflowGraphService/GetWorkflowTitleResponse")]
        System.Threading.Tasks.Task<string> GetWorkflowTitleAsync(string WTM_ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/Update_WorkFlowGraph_Coordinates", ReplyAction="http://tempuri.org/IWorkflowGraphService/Update_WorkFlowGraph_CoordinatesResponse")]
        string Update_WorkFlowGraph_Coordinates(string WorkFlowData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/Update_WorkFlowGraph_Coordinates", ReplyAction="http://tempuri.org/IWorkflowGraphService/Update_WorkFlowGraph_CoordinatesResponse")]
        System.Threading.Tasks.Task<string> Update_WorkFlowGraph_CoordinatesAsync(string WorkFlowData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/Get_QueueMovementHistory", ReplyAction="http://tempuri.org/IWorkflowGraphService/Get_QueueMovementHistoryResponse")]
        string Get_QueueMovementHistory(string TokenId, string LoginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowGraphService/Get_QueueMovementHistory", ReplyAction="http://tempuri.org/IWorkflowGraphService/Get_QueueMovementHistoryResponse")]
        System.Threading.Tasks.Task<string> Get_QueueMovementHistoryAsync(string TokenId, string LoginId);
    }
}
