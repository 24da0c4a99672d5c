namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetupWorkflow_MultiEditClient : System.ServiceModel.ClientBase<ISetupWorkflow_MultiEdit>, ISetupWorkflow_MultiEdit {
        public SetupWorkflow_MultiEditClient() {
        }
        
        public SetupWorkflow_MultiEditClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SetupWorkflow_MultiEditClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SetupWorkflow_MultiEditClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SetupWorkflow_MultiEditClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public long iudQBAdetails_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_multiEdit(qbaDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudQBAdetails_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_multiEditAsync(qbaDetailslist, user);
        }
        
        public long iudQBAdetails_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_multiDelete(qbaDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudQBAdetails_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_multiDeleteAsync(qbaDetailslist, user);
        }
        
        public long iudQBAdetails_Checker_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_Checker_multiDelete(qbaDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudQBAdetails_Checker_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_Checker_multiDeleteAsync(qbaDetailslist, user);
        }
        
        public long iudQBAdetails_Checker_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_Checker_multiEdit(qbaDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudQBAdetails_Checker_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user) {
            return base.Channel.iudQBAdetails_Checker_multiEditAsync(qbaDetailslist, user);
        }
        
        public long iudWEMdetails_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user) {
            return base.Channel.iudWEMdetails_multiEdit(wemDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudWEMdetails_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user) {
            return base.Channel.iudWEMdetails_multiEditAsync(wemDetailslist, user);
        }
        
        public long iudWEMdetails_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user) {
            return base.Channel.iudWEMdetails_multiDelete(wemDetailslist, user);
        }
        
        public System.Threading.Tasks.Task<long> iudWEMdetails_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user) {
            return base.Channel.iudWEMdetails_multiDeleteAsync(wemDetailslist, user);
        }
        
        public int SaveButtonDetailsWFB_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_MultiEdit(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<int> SaveButtonDetailsWFB_MultiEditAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_MultiEditAsync(buttonmaster, WFId, Login);
        }
        
        public int SetWorkflowSequenceSetting_multiEdit(Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSetting_multiEdit(arr);
        }
        
        public System.Threading.Tasks.Task<int> SetWorkflowSequenceSetting_multiEditAsync(Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSetting_multiEditAsync(arr);
        }
        
        public void updateMetadataRecords_MultiEdit(WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            base.Channel.updateMetadataRecords_MultiEdit(records, userId, workflowId);
        }
        
        public System.Threading.Tasks.Task updateMetadataRecords_MultiEditAsync(WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            return base.Channel.updateMetadataRecords_MultiEditAsync(records, userId, workflowId);
        }
        
        public bool DeleteQueue_MultiEdit(AddQueueInput[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteQueue_MultiEdit(I_FillStruAddQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteQueue_MultiEditAsync(AddQueueInput[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteQueue_MultiEditAsync(I_FillStruAddQueue, Login);
        }
        
        public int InsertQueue_MultiEdit(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login) {
            return base.Channel.InsertQueue_MultiEdit(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
        }
        
        public System.Threading.Tasks.Task<int> InsertQueue_MultiEditAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login) {
            return base.Channel.InsertQueue_MultiEditAsync(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
        }
        
        public int SaveWFTypeData_MultiEdit(WFTypeMaster[] arr, string Login) {
            return base.Channel.SaveWFTypeData_MultiEdit(arr, Login);
        }
        
        public System.Threading.Tasks.Task<int> SaveWFTypeData_MultiEditAsync(WFTypeMaster[] arr, string Login) {
            return base.Channel.SaveWFTypeData_MultiEditAsync(arr, Login);
        }
        
        public int UpdateWFTypeData_MultiEdit(WFTypeMaster[] arr, string Login) {
            return base.Channel.UpdateWFTypeData_MultiEdit(arr, Login);
        }
        
        public System.Threading.Tasks.Task<int> UpdateWFTypeData_MultiEditAsync(WFTypeMaster[] arr, string Login) {
            return base.Channel.UpdateWFTypeData_MultiEditAsync(arr, Login);
        }
        
        public int InsertUpdateWorkflowSequenceSettings_MultiEdit(Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit) {
            return base.Channel.InsertUpdateWorkflowSequenceSettings_MultiEdit(Workflow_Sequence_Master_MultiEdit);
        }
        
        public System.Threading.Tasks.Task<int> InsertUpdateWorkflowSequenceSettings_MultiEditAsync(Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit) {
            return base.Channel.InsertUpdateWorkflowSequenceSettings_MultiEditAsync(Workflow_Sequence_Master_MultiEdit);
        }
        
        public bool SaveButtonDetailsWFB_Checker_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_Checker_MultiEdit(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveButtonDetailsWFB_Checker_MultiEditAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_Checker_MultiEditAsync(buttonmaster, WFId, Login);
        }
        
        public bool DeleteButtons_Checker_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.DeleteButtons_Checker_MultiEdit(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteButtons_Checker_MultiEditAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.DeleteButtons_Checker_MultiEditAsync(buttonmaster, WFId, Login);
        }
        
        public bool SetWorkflowSequenceSetting_Checker_MultiEdit(Workflow_Sequence_Master[] arr, string mode, string user) {
            return base.Channel.SetWorkflowSequenceSetting_Checker_MultiEdit(arr, mode, user);
        }
        
        public System.Threading.Tasks.Task<bool> SetWorkflowSequenceSetting_Checker_MultiEditAsync(Workflow_Sequence_Master[] arr, string mode, string user) {
            return base.Channel.SetWorkflowSequenceSetting_Checker_MultiEditAsync(arr, mode, user);
        }
        
        public bool iudWEMdetails_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetails_Checker_MultiEdit(wemDetailslist, dbMode, user);
        }
        
        public System.Threading.Tasks.Task<bool> iudWEMdetails_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetails_Checker_MultiEditAsync(wemDetailslist, dbMode, user);
        }
        
        public bool InsertQueue_Checker_MultiEdit(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode, string Login, string mode) {
            return base.Channel.InsertQueue_Checker_MultiEdit(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, mode);
        }
        
        public System.Threading.Tasks.Task<bool> InsertQueue_Checker_MultiEditAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode, string Login, string mode) {
            return base.Channel.InsertQueue_Checker_MultiEditAsync(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, mode);
        }
        
        public int SaveWFTypeData_Checker_MultiEdit(WFTypeMaster[] arr, string Login) {
            return base.Channel.SaveWFTypeData_Checker_MultiEdit(arr, Login);
        }
        
        public System.Threading.Tasks.Task<int> SaveWFTypeData_Checker_MultiEditAsync(WFTypeMaster[] arr, string Login) {
            return base.Channel.SaveWFTypeData_Checker_MultiEditAsync(arr, Login);
        }
        
        public int UpdateWFTypeData_Checker_MultiEdit(WFTypeMaster[] arr, string Login) {
            return base.Channel.UpdateWFTypeData_Checker_MultiEdit(arr, Login);
        }
        
        public System.Threading.Tasks.Task<int> UpdateWFTypeData_Checker_MultiEditAsync(WFTypeMaster[] arr, string Login) {
            return base.Channel.UpdateWFTypeData_Checker_MultiEditAsync(arr, Login);
        }
    }
}
