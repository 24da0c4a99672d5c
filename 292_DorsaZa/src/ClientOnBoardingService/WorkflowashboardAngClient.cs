#pragma warning disable 1591

namespace DorsaZa.ClientOnBoardingService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WorkflowashboardAngClient : System.ServiceModel.ClientBase<IWorkflowashboardAng>, IWorkflowashboardAng {
        public Workflow[] getWorkflow(string login) {
            return base.Channel.getWorkflow(login);
        }
        
        public System.Threading.Tasks.Task<Workflow[]> getWorkflowAsync(string login) {
            return base.Channel.getWorkflowAsync(login);
        }
        
        public Queue[] getQueues(int workflowid, int entityId, System.DateTime idate, string includeClosure, string queryToSearch) {
            return base.Channel.getQueues(workflowid, entityId, idate, includeClosure, queryToSearch);
        }
        
        public System.Threading.Tasks.Task<Queue[]> getQueuesAsync(int workflowid, int entityId, System.DateTime idate, string includeClosure, string queryToSearch) {
            return base.Channel.getQueuesAsync(workflowid, entityId, idate, includeClosure, queryToSearch);
        }
        
        public string getTokens(int queueid, int entityId, System.DateTime dateFilter, int pageno, int pageSize, string queryToSearch) {
            return base.Channel.getTokens(queueid, entityId, dateFilter, pageno, pageSize, queryToSearch);
        }
        
        public System.Threading.Tasks.Task<string> getTokensAsync(int queueid, int entityId, System.DateTime dateFilter, int pageno, int pageSize, string queryToSearch) {
            return base.Channel.getTokensAsync(queueid, entityId, dateFilter, pageno, pageSize, queryToSearch);
        }
        
        public Buttons[] getButtons(int queueid, string loginId, string modeAVE) {
            return base.Channel.getButtons(queueid, loginId, modeAVE);
        }
        
        public System.Threading.Tasks.Task<Buttons[]> getButtonsAsync(int queueid, string loginId, string modeAVE) {
            return base.Channel.getButtonsAsync(queueid, loginId, modeAVE);
        }
        
        public string processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark) {
            return base.Channel.processTokenonButtonClick(tokenid, dealRefNo, processName, userid, action, buttonId, remark);
        }
        
        public System.Threading.Tasks.Task<string> processTokenonButtonClickAsync(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark) {
            return base.Channel.processTokenonButtonClickAsync(tokenid, dealRefNo, processName, userid, action, buttonId, remark);
        }
        
        public PopupParams[] getLeftClickOperationParams(int workflowId, long tokenId, string loginId, long entityid, int buttonId) {
            return base.Channel.getLeftClickOperationParams(workflowId, tokenId, loginId, entityid, buttonId);
        }
        
        public System.Threading.Tasks.Task<PopupParams[]> getLeftClickOperationParamsAsync(int workflowId, long tokenId, string loginId, long entityid, int buttonId) {
            return base.Channel.getLeftClickOperationParamsAsync(workflowId, tokenId, loginId, entityid, buttonId);
        }
        
        public System.DateTime checkLastModified(string tokenid) {
            return base.Channel.checkLastModified(tokenid);
        }
        
        public System.Threading.Tasks.Task<System.DateTime> checkLastModifiedAsync(string tokenid) {
            return base.Channel.checkLastModifiedAsync(tokenid);
        }
        
        public System.DateTime serverTimeStamp() {
            return base.Channel.serverTimeStamp();
        }
        
        public System.Threading.Tasks.Task<System.DateTime> serverTimeStampAsync() {
            return base.Channel.serverTimeStampAsync();
        }
    }
}

#pragma warning restore 1591
