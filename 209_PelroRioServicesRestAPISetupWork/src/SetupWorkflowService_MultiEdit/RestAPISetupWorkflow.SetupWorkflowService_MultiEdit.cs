namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit")]
    public interface ISetupWorkflow_MultiEdit {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiEditResponse")]
        long iudQBAdetails_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiEditResponse")]
        System.Threading.Tasks.Task<long> iudQBAdetails_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiDeleteResponse")]
        long iudQBAdetails_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_multiDeleteResponse")]
        System.Threading.Tasks.Task<long> iudQBAdetails_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiDeleteResponse")]
        long iudQBAdetails_Checker_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiDeleteResponse")]
        System.Threading.Tasks.Task<long> iudQBAdetails_Checker_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiEditResponse")]
        long iudQBAdetails_Checker_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudQBAdetails_Checker_multiEditResponse")]
        System.Threading.Tasks.Task<long> iudQBAdetails_Checker_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.QueueBackgroundActions[] qbaDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiEditResponse")]
        long iudWEMdetails_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiEditResponse")]
        System.Threading.Tasks.Task<long> iudWEMdetails_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiDeleteResponse")]
        long iudWEMdetails_multiDelete(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiDelete", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_multiDeleteResponse")]
        System.Threading.Tasks.Task<long> iudWEMdetails_multiDeleteAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_MultiEditResponse")]
        int SaveButtonDetailsWFB_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_MultiEditResponse")]
        System.Threading.Tasks.Task<int> SaveButtonDetailsWFB_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_multiEditResponse")]
        int SetWorkflowSequenceSetting_multiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_multiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_multiEditResponse")]
        System.Threading.Tasks.Task<int> SetWorkflowSequenceSetting_multiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/updateMetadataRecords_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/updateMetadataRecords_MultiEditResponse")]
        void updateMetadataRecords_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/updateMetadataRecords_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/updateMetadataRecords_MultiEditResponse")]
        System.Threading.Tasks.Task updateMetadataRecords_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteQueue_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteQueue_MultiEditResponse")]
        bool DeleteQueue_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteQueue_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteQueue_MultiEditResponse")]
        System.Threading.Tasks.Task<bool> DeleteQueue_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_MultiEditResponse")]
        int InsertQueue_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_MultiEditResponse")]
        System.Threading.Tasks.Task<int> InsertQueue_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_MultiEditResponse")]
        int SaveWFTypeData_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_MultiEditResponse")]
        System.Threading.Tasks.Task<int> SaveWFTypeData_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_MultiEditResponse")]
        int UpdateWFTypeData_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_MultiEditResponse")]
        System.Threading.Tasks.Task<int> UpdateWFTypeData_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertUpdateWorkflowSequenceSettings" +
            "_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertUpdateWorkflowSequenceSettings_MultiEditResponse")]
        int InsertUpdateWorkflowSequenceSettings_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertUpdateWorkflowSequenceSettings" +
            "_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertUpdateWorkflowSequenceSettings_MultiEditResponse")]
        System.Threading.Tasks.Task<int> InsertUpdateWorkflowSequenceSettings_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_Checker_MultiEdi" +
            "t", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_Checker_MultiEditRespons" +
            "e")]
        bool SaveButtonDetailsWFB_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_Checker_MultiEdi" +
            "t", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveButtonDetailsWFB_Checker_MultiEditRespons" +
            "e")]
        System.Threading.Tasks.Task<bool> SaveButtonDetailsWFB_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteButtons_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteButtons_Checker_MultiEditResponse")]
        bool DeleteButtons_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteButtons_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/DeleteButtons_Checker_MultiEditResponse")]
        System.Threading.Tasks.Task<bool> DeleteButtons_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_Checker_Mu" +
            "ltiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_Checker_Mult" +
            "iEditResponse")]
        bool SetWorkflowSequenceSetting_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_Checker_Mu" +
            "ltiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SetWorkflowSequenceSetting_Checker_Mult" +
            "iEditResponse")]
        System.Threading.Tasks.Task<bool> SetWorkflowSequenceSetting_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_Checker_MultiEditResponse")]
        bool iudWEMdetails_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/iudWEMdetails_Checker_MultiEditResponse")]
        System.Threading.Tasks.Task<bool> iudWEMdetails_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_Checker_MultiEditResponse")]
        bool InsertQueue_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode, string Login, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/InsertQueue_Checker_MultiEditResponse")]
        System.Threading.Tasks.Task<bool> InsertQueue_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode, string Login, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_Checker_MultiEditResponse")]
        int SaveWFTypeData_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/SaveWFTypeData_Checker_MultiEditResponse")]
        System.Threading.Tasks.Task<int> SaveWFTypeData_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_Checker_MultiEditResponse")]
        int UpdateWFTypeData_Checker_MultiEdit(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_Checker_MultiEdit", ReplyAction="http://tempuri.org/ISetupWorkflow_MultiEdit/UpdateWFTypeData_Checker_MultiEditResponse")]
        System.Threading.Tasks.Task<int> UpdateWFTypeData_Checker_MultiEditAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
    }
}
