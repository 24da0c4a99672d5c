/*
 * Declares the WCF service contract that a client channel uses to call the setup workflow service,
 * one request-reply SOAP operation per member. Each OperationContract sets an Action header that
 * the service matches to find the operation, and a ReplyAction header that labels its reply. Every
 * operation appears twice, as a blocking method and a Task-returning method with the same Action,
 * so WCF treats the pair as one operation that a caller may either call directly or await. Most
 * operations carry their arguments and results with the default DataContractSerializer; those
 * marked XmlSerializerFormat use the XmlSerializer. The contract keeps no state and sets no
 * session, IsInitiating, IsTerminating or IsOneWay flag, so each call stands alone and no call
 * order is required.
 */
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    
    
    // The contract of the setup workflow service that SetupWorkflowClient calls (its generated proxy left it out):
    // one operation for each of the client's methods, in the form the client calls it.
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SetupWorkflowService.ISetupWorkflow")]
    public interface ISetupWorkflow {
        
        /// <summary>
        /// The Action strings are written out in full and start with the default namespace of a
        /// ServiceContract that sets no Namespace, so changing that namespace would also mean
        /// rewriting every Action here; a mismatch reaches the service as an action it cannot
        /// dispatch. By default WCF wraps the arguments in an element named after the operation,
        /// with one child per parameter, so AllowQueueDetails("Q1", 42, "7") sends I_strQName="Q1",
        /// Int_QueueID=42 and I_StrWFType_Id_="7". Renaming a parameter, even dropping the trailing
        /// underscore, changes the element the service reads.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllowQueueDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/AllowQueueDetailsResponse")]
        AllowedQueueDetails[] AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_);
        
        /// <summary>
        /// Shares its Action and ReplyAction with the blocking AllowQueueDetails; WCF merges the
        /// two methods into one operation, and it rejects the pair when it loads the contract if
        /// their actions differ. The Task completes when the reply arrives and yields the same
        /// array; a service fault surfaces as an exception when the Task is awaited.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllowQueueDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/AllowQueueDetailsResponse")]
        System.Threading.Tasks.Task<AllowedQueueDetails[]> AllowQueueDetailsAsync(string I_strQName, int Int_QueueID, string I_StrWFType_Id_);
        
        /// <summary>
        /// Takes the queue id as a string, while AllowQueueDetails takes it as an int, so a caller
        /// holding the number 42 passes "42" here. It returns the same AllowedQueueDetails element
        /// type, so both results can be handled by one piece of code.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllowedQueueDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/AllowedQueueDetailsForExportResponse")]
        AllowedQueueDetails[] AllowedQueueDetailsForExport(string Int_QueueID);
        
        /// <summary>
        /// The awaited form of AllowedQueueDetailsForExport; it keeps the string queue id, so the
        /// same conversion from a numeric id applies.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllowedQueueDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/AllowedQueueDetailsForExportResponse")]
        System.Threading.Tasks.Task<AllowedQueueDetails[]> AllowedQueueDetailsForExportAsync(string Int_QueueID);
        
        /// <summary>
        /// Both arguments are 64-bit longs, so a colour code held as a 32-bit int widens without
        /// loss. For example, UpdateQueueColour(5, 255) sends QueueID=5 and QueueColourCode=255.
        /// The bool reply is the service's own answer; a failure inside the service comes back as a
        /// fault exception, not as false.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateQueueColour", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateQueueColourResponse")]
        bool UpdateQueueColour(long QueueID, long QueueColourCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateQueueColour", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateQueueColourResponse")]
        System.Threading.Tasks.Task<bool> UpdateQueueColourAsync(long QueueID, long QueueColourCode);
        
        /// <summary>
        /// A separate operation from UpdateQueueColour, so changing both colours of a queue takes
        /// two calls. The contract declares no transaction flow, so nothing here ties the two calls
        /// together: one can succeed while the other fails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateQueueForeColour", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateQueueForeColourResponse")]
        bool UpdateQueueForeColour(long QueueID, long QueueForeColourCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateQueueForeColour", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateQueueForeColourResponse")]
        System.Threading.Tasks.Task<bool> UpdateQueueForeColourAsync(long QueueID, long QueueForeColourCode);
        
        /// <summary>
        /// Takes the four arguments of FillExistingQueue plus a fifth string, mode, and returns
        /// QueueDetails_Checker rather than QueueDetails. All five arguments are strings, so
        /// numeric codes are sent as text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExistingQueue_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExistingQueue_CheckerResponse")]
        QueueDetails_Checker[] FillExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExistingQueue_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExistingQueue_CheckerResponse")]
        System.Threading.Tasks.Task<QueueDetails_Checker[]> FillExistingQueue_CheckerAsync(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode);
        
        /// <summary>
        /// Has the same parameter list as SaveQueueName; only the Action differs, so a call through
        /// the wrong method still compiles and sends the same body to the other operation.
        /// intWFTypeId is the one int here.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQueueName_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQueueName_CheckerResponse")]
        bool SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQueueName_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQueueName_CheckerResponse")]
        System.Threading.Tasks.Task<bool> SaveQueueName_CheckerAsync(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        
        /// <summary>
        /// Extends the InsertQueue argument list with two long colour codes and a mode string. The
        /// whole AddQueueInput array goes in one message, so a very large array can exceed the
        /// binding's message size quota and fail before the service sees it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertQueue_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertQueue_CheckerResponse")]
        bool InsertQueue_Checker(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertQueue_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertQueue_CheckerResponse")]
        System.Threading.Tasks.Task<bool> InsertQueue_CheckerAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string mode);
        
        /// <summary>
        /// One operation serves both outcomes; the actionName string selects between them and the
        /// contract does not fix its values. CheckerId and intWFTypeId are ints, so ids held as
        /// strings elsewhere must be parsed first.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectQueueDesignerData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectQueueDesignerDataResponse")]
        bool VerifyRejectQueueDesignerData(int CheckerId, int intWFTypeId, string actionName, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectQueueDesignerData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectQueueDesignerDataResponse")]
        System.Threading.Tasks.Task<bool> VerifyRejectQueueDesignerDataAsync(int CheckerId, int intWFTypeId, string actionName, string Login);
        
        /// <summary>
        /// Takes the queue id as a string and answers with a bool; the id is sent as text, so 42
        /// goes as "42".
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteQueueUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteQueueUserGroupResponse")]
        bool DeleteQueueUserGroup(string queueId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteQueueUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteQueueUserGroupResponse")]
        System.Threading.Tasks.Task<bool> DeleteQueueUserGroupAsync(string queueId);
        
        /// <summary>
        /// The lower-case first letter is part of the Action string, and actions are matched
        /// exactly, so the case cannot be changed on one side alone. The returned
        /// CronSchedulerDetail array uses the same element type that InsertCronEntry accepts.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getCronSchedule", ReplyAction="http://tempuri.org/ISetupWorkflow/getCronScheduleResponse")]
        CronSchedulerDetail[] getCronSchedule(string WorkflowID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getCronSchedule", ReplyAction="http://tempuri.org/ISetupWorkflow/getCronScheduleResponse")]
        System.Threading.Tasks.Task<CronSchedulerDetail[]> getCronScheduleAsync(string WorkflowID);
        
        /// <summary>
        /// Accepts the same CronSchedulerDetail type that getCronSchedule returns, so a caller can
        /// read schedules, change them and send the array back with a Mode string. The contract
        /// does not fix the values of Mode.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertCronEntry", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertCronEntryResponse")]
        bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertCronEntry", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertCronEntryResponse")]
        System.Threading.Tasks.Task<bool> InsertCronEntryAsync(CronSchedulerDetail[] CronData, string Mode);
        
        /// <summary>
        /// Answers a yes/no question about one cron id passed as a string. It is a separate request
        /// from DeleteCronEntry, so the state it reports can change before a following delete call
        /// arrives.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDatainCron", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDatainCronResponse")]
        bool CheckDatainCron(string CronID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDatainCron", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDatainCronResponse")]
        System.Threading.Tasks.Task<bool> CheckDatainCronAsync(string CronID);
        
        /// <summary>
        /// Takes the same string cron id as CheckDatainCron. The bool reply reports the service's
        /// result; a server failure comes back as a fault exception.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteCronEntry", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteCronEntryResponse")]
        bool DeleteCronEntry(string CronID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteCronEntry", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteCronEntryResponse")]
        System.Threading.Tasks.Task<bool> DeleteCronEntryAsync(string CronID);
        
        /// <summary>
        /// Both arguments are strings, including the batch run time, so the caller formats that
        /// value as text in whatever form the service expects; the contract checks no format.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetCronMetaData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetCronMetaDataResponse")]
        ProcessMetaData[] GetCronMetaData(string loginID, string strBatchRunAt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetCronMetaData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetCronMetaDataResponse")]
        System.Threading.Tasks.Task<ProcessMetaData[]> GetCronMetaDataAsync(string loginID, string strBatchRunAt);
        
        /// <summary>
        /// Returns void yet still sets a ReplyAction and no IsOneWay flag, so it is request-reply:
        /// the caller waits until the service finishes, and an error inside the service reaches the
        /// caller as a fault exception rather than being lost.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ProcessData", ReplyAction="http://tempuri.org/ISetupWorkflow/ProcessDataResponse")]
        void ProcessData(string CSID, string loginID, string SPName);
        
        /// <summary>
        /// The void operation becomes a plain Task; it completes when the empty reply arrives and
        /// faults if the service returns a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ProcessData", ReplyAction="http://tempuri.org/ISetupWorkflow/ProcessDataResponse")]
        System.Threading.Tasks.Task ProcessDataAsync(string CSID, string loginID, string SPName);
        
        /// <summary>
        /// Takes no arguments, so the request body is just the empty getWorkflows wrapper element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowsResponse")]
        WorkflowCombo[] getWorkflows();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowsResponse")]
        System.Threading.Tasks.Task<WorkflowCombo[]> getWorkflowsAsync();
        
        /// <summary>
        /// Takes no arguments and returns Database elements; getTable and getColumns take database
        /// names as plain strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getDataBases", ReplyAction="http://tempuri.org/ISetupWorkflow/getDataBasesResponse")]
        Database[] getDataBases();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getDataBases", ReplyAction="http://tempuri.org/ISetupWorkflow/getDataBasesResponse")]
        System.Threading.Tasks.Task<Database[]> getDataBasesAsync();
        
        /// <summary>
        /// Takes one database name as a string and returns Table elements for it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getTable", ReplyAction="http://tempuri.org/ISetupWorkflow/getTableResponse")]
        Table[] getTable(string dbName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getTable", ReplyAction="http://tempuri.org/ISetupWorkflow/getTableResponse")]
        System.Threading.Tasks.Task<Table[]> getTableAsync(string dbName);
        
        /// <summary>
        /// Needs both the database name and the table name; passing them in swapped order still
        /// compiles because both are strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getColumns", ReplyAction="http://tempuri.org/ISetupWorkflow/getColumnsResponse")]
        Column[] getColumns(string dbName, string tableName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getColumns", ReplyAction="http://tempuri.org/ISetupWorkflow/getColumnsResponse")]
        System.Threading.Tasks.Task<Column[]> getColumnsAsync(string dbName, string tableName);
        
        /// <summary>
        /// Returns WorkflowBlotterMetaData from the SetupWorkflowService_MultiEdit namespace, the
        /// same type that insertMetaDatSetupRecord, updateMetaDataRecords and their _Checker forms
        /// accept, so rows read here can be sent back to those operations. This operation uses the
        /// default serializer, while its _Checker counterpart uses the XmlSerializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetailsResponse")]
        PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] getWorkflowSetupDetails(string workflowTypeId);
        
        /// <summary>
        /// Awaited form of getWorkflowSetupDetails; it returns the same MultiEdit type with the
        /// same serializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetailsResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[]> getWorkflowSetupDetailsAsync(string workflowTypeId);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails_CheckerResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker[] getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSetupDetails_CheckerResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker[]> getWorkflowSetupDetails_CheckerAsync(string workflowTypeId, string Mode);
        
        /// <summary>
        /// Returns an int, not a bool, so its result is a number the service chooses. It takes a
        /// single id string, while deleteRowFromWorkflowSetup_Checker takes a whole array of
        /// records.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetupResponse")]
        int deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Logins);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetupResponse")]
        System.Threading.Tasks.Task<int> deleteRowFromWorkflowSetupAsync(string workfolwSetup_Wbm_Id, string Logins);
        
        /// <summary>
        /// Void but request-reply, so the call returns only after the service replies. The
        /// parameter is spelled worflowId, and that spelling is the element name sent on the wire.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord", ReplyAction="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecordResponse")]
        void insertMetaDatSetupRecord(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord", ReplyAction="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecordResponse")]
        System.Threading.Tasks.Task insertMetaDatSetupRecordAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId);
        
        /// <summary>
        /// Same parameters and parameter spelling as insertMetaDatSetupRecord; only the Action
        /// differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord_CheckerResponse")]
        void insertMetaDatSetupRecord_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/insertMetaDatSetupRecord_CheckerResponse")]
        System.Threading.Tasks.Task insertMetaDatSetupRecord_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId);
        
        /// <summary>
        /// Takes workflowId as a third argument, while updateMetaDataRecords takes only the records
        /// and userId.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords_CheckerResponse")]
        void updateMetaDataRecords_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords_CheckerResponse")]
        System.Threading.Tasks.Task updateMetaDataRecords_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        /// <summary>
        /// Takes an array of records and returns nothing, unlike deleteRowFromWorkflowSetup, which
        /// takes one id string and returns an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup_CheckerResponse")]
        void deleteRowFromWorkflowSetup_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteRowFromWorkflowSetup_CheckerResponse")]
        System.Threading.Tasks.Task deleteRowFromWorkflowSetup_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        
        /// <summary>
        /// Identifies the pending item by an int CheckerId and carries a deleteFlag bool;
        /// RejectMetaDataRecord takes its CheckerID as a string, so a caller holding 12 passes 12
        /// here and "12" there.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyMetaDataRecord_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyMetaDataRecord_CheckerResponse")]
        bool VerifyMetaDataRecord_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyMetaDataRecord_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyMetaDataRecord_CheckerResponse")]
        System.Threading.Tasks.Task<bool> VerifyMetaDataRecord_CheckerAsync(int CheckerId, bool deleteFlag, string userId, string workflowId);
        
        /// <summary>
        /// All ids here are strings, and deleteFlag sits between the two ids; because CheckerID,
        /// WBM_Id and Login are all strings, passing them in the wrong order compiles without
        /// complaint.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectMetaDataRecord", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectMetaDataRecordResponse")]
        bool RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectMetaDataRecord", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectMetaDataRecordResponse")]
        System.Threading.Tasks.Task<bool> RejectMetaDataRecordAsync(string CheckerID, bool deleteFlag, string WBM_Id, string Login);
        
        /// <summary>
        /// Takes only the records and userId; the workflow is not passed separately, unlike
        /// updateMetaDataRecords_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords", ReplyAction="http://tempuri.org/ISetupWorkflow/updateMetaDataRecordsResponse")]
        void updateMetaDataRecords(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/updateMetaDataRecords", ReplyAction="http://tempuri.org/ISetupWorkflow/updateMetaDataRecordsResponse")]
        System.Threading.Tasks.Task updateMetaDataRecordsAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId);
        
        /// <summary>
        /// Returns one string for a workflow id also passed as a string; the contract does not
        /// describe the string's content.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getViewForWorkflow", ReplyAction="http://tempuri.org/ISetupWorkflow/getViewForWorkflowResponse")]
        string getViewForWorkflow(string wtm_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getViewForWorkflow", ReplyAction="http://tempuri.org/ISetupWorkflow/getViewForWorkflowResponse")]
        System.Threading.Tasks.Task<string> getViewForWorkflowAsync(string wtm_id);
        
        /// <summary>
        /// Returns an int, so the value it can report is limited to the 32-bit range.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_Workflow_maxRecordCount", ReplyAction="http://tempuri.org/ISetupWorkflow/get_Workflow_maxRecordCountResponse")]
        int get_Workflow_maxRecordCount(string workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_Workflow_maxRecordCount", ReplyAction="http://tempuri.org/ISetupWorkflow/get_Workflow_maxRecordCountResponse")]
        System.Threading.Tasks.Task<int> get_Workflow_maxRecordCountAsync(string workflowId);
        
        /// <summary>
        /// Has the same parameter shape as QueueUserGroupDetails (name string, int id, Export bool)
        /// but returns ColumnUserGrp elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ColumnUserGroupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ColumnUserGroupDetailsResponse")]
        ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ColumnUserGroupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ColumnUserGroupDetailsResponse")]
        System.Threading.Tasks.Task<ColumnUserGrp[]> ColumnUserGroupDetailsAsync(string I_strUserName, int Int_QueueID, bool Export);
        
        /// <summary>
        /// Parallels CheckDuplicate: two id strings, a chkONGrp bool and a fourth string. The ids
        /// are strings, so numeric ids travel as text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Check_DuplicateColumnUser", ReplyAction="http://tempuri.org/ISetupWorkflow/Check_DuplicateColumnUserResponse")]
        bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Check_DuplicateColumnUser", ReplyAction="http://tempuri.org/ISetupWorkflow/Check_DuplicateColumnUserResponse")]
        System.Threading.Tasks.Task<bool> Check_DuplicateColumnUserAsync(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn);
        
        /// <summary>
        /// Unlike DeleteUncheckedQUserGrp, it takes no Login argument and has three strings in a
        /// different order.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteUnchecked_ColumnUserGrp", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteUnchecked_ColumnUserGrpResponse")]
        bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteUnchecked_ColumnUserGrp", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteUnchecked_ColumnUserGrpResponse")]
        System.Threading.Tasks.Task<bool> DeleteUnchecked_ColumnUserGrpAsync(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue);
        
        /// <summary>
        /// Sends the whole ColumnUsrGrpInput array with the login in one message; the bool reply
        /// covers the call as a whole.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Save_ColumnUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/Save_ColumnUserGroupResponse")]
        bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Save_ColumnUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/Save_ColumnUserGroupResponse")]
        System.Threading.Tasks.Task<bool> Save_ColumnUserGroupAsync(ColumnUsrGrpInput[] ColumnUsergrp, string Login);
        
        /// <summary>
        /// Takes a single column id as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteColumnUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteColumnUserGroupResponse")]
        bool DeleteColumnUserGroup(string columnId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteColumnUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteColumnUserGroupResponse")]
        System.Threading.Tasks.Task<bool> DeleteColumnUserGroupAsync(string columnId);
        
        /// <summary>
        /// Returns QueueBackgroundActions, the same element type iudQBAdetails and
        /// iudQBAdetails_Checker accept, so fetched rows can be edited and sent back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getQBAdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getQBAdetailsResponse")]
        QueueBackgroundActions[] getQBAdetails(string workflowtypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getQBAdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getQBAdetailsResponse")]
        System.Threading.Tasks.Task<QueueBackgroundActions[]> getQBAdetailsAsync(string workflowtypeid);
        
        /// <summary>
        /// Takes the array, a dbMode string and a user string; the contract does not fix the values
        /// of dbMode.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudQBAdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/iudQBAdetailsResponse")]
        bool iudQBAdetails(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudQBAdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/iudQBAdetailsResponse")]
        System.Threading.Tasks.Task<bool> iudQBAdetailsAsync(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user);
        
        /// <summary>
        /// Returns QueueBackgroundActions_Checker, a different type from the QueueBackgroundActions
        /// that iudQBAdetails_Checker accepts, so its rows cannot be passed straight back to that
        /// operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getQBAdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getQBAdetails_CheckerResponse")]
        QueueBackgroundActions_Checker[] getQBAdetails_Checker(string workflowtypeid, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getQBAdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getQBAdetails_CheckerResponse")]
        System.Threading.Tasks.Task<QueueBackgroundActions_Checker[]> getQBAdetails_CheckerAsync(string workflowtypeid, string mode);
        
        /// <summary>
        /// Accepts the plain QueueBackgroundActions type, not the _Checker type returned by
        /// getQBAdetails_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudQBAdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/iudQBAdetails_CheckerResponse")]
        bool iudQBAdetails_Checker(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudQBAdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/iudQBAdetails_CheckerResponse")]
        System.Threading.Tasks.Task<bool> iudQBAdetails_CheckerAsync(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user);
        
        /// <summary>
        /// Identifies the item by an int CheckerId and lets the actionName string decide the
        /// outcome within one operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectQBAData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectQBADataResponse")]
        bool VerifyRejectQBAData(int CheckerId, string actionName, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectQBAData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectQBADataResponse")]
        System.Threading.Tasks.Task<bool> VerifyRejectQBADataAsync(int CheckerId, string actionName, string user);
        
        /// <summary>
        /// Takes no arguments and returns WorkflowEntityMapping, the element type that
        /// iudWEMdetails, iudWEMdetails_Checker and VerifyWEMDetails accept.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getWEMDetailsResponse")]
        WorkflowEntityMapping[] getWEMDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getWEMDetailsResponse")]
        System.Threading.Tasks.Task<WorkflowEntityMapping[]> getWEMDetailsAsync();
        
        /// <summary>
        /// Adds a Mode string and returns the separate WorkflowEntityMapping_Checker type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWEMDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWEMDetails_CheckerResponse")]
        WorkflowEntityMapping_Checker[] getWEMDetails_Checker(string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWEMDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWEMDetails_CheckerResponse")]
        System.Threading.Tasks.Task<WorkflowEntityMapping_Checker[]> getWEMDetails_CheckerAsync(string Mode);
        
        /// <summary>
        /// Accepts the same WorkflowEntityMapping type that getWEMDetails returns, plus dbMode and
        /// user strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudWEMdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/iudWEMdetailsResponse")]
        bool iudWEMdetails(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudWEMdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/iudWEMdetailsResponse")]
        System.Threading.Tasks.Task<bool> iudWEMdetailsAsync(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        /// <summary>
        /// Same signature as iudWEMdetails; only the Action tells the two apart.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudWEMdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/iudWEMdetails_CheckerResponse")]
        bool iudWEMdetails_Checker(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/iudWEMdetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/iudWEMdetails_CheckerResponse")]
        System.Threading.Tasks.Task<bool> iudWEMdetails_CheckerAsync(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user);
        
        /// <summary>
        /// Verifies by sending the mapping rows themselves, with a DeleteFlag, while
        /// VerifyWEMDetails_Checker identifies the item by an int CheckerId instead.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWEMDetailsResponse")]
        bool VerifyWEMDetails(WorkflowEntityMapping[] wemDetailslist, bool DeleteFlag, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWEMDetailsResponse")]
        System.Threading.Tasks.Task<bool> VerifyWEMDetailsAsync(WorkflowEntityMapping[] wemDetailslist, bool DeleteFlag, string user);
        
        /// <summary>
        /// Identifies the item only by an int CheckerId, so the rows are not sent again.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails_CheckerResponse")]
        bool VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWEMDetails_CheckerResponse")]
        System.Threading.Tasks.Task<bool> VerifyWEMDetails_CheckerAsync(int CheckerId, bool DeleteFlag, string user);
        
        /// <summary>
        /// CheckerID is a string here, unlike the int CheckerId of VerifyWEMDetails_Checker, and
        /// the call also carries the WEM_Id string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectWEMDetailsResponse")]
        bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectWEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectWEMDetailsResponse")]
        System.Threading.Tasks.Task<bool> RejectWEMDetailsAsync(string CheckerID, bool deleteFlag, string WEM_Id, string Login);
        
        /// <summary>
        /// Takes no arguments and returns WEM_EntityNames elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_EntityNames", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_EntityNamesResponse")]
        WEM_EntityNames[] get_WEM_EntityNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_EntityNames", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_EntityNamesResponse")]
        System.Threading.Tasks.Task<WEM_EntityNames[]> get_WEM_EntityNamesAsync();
        
        /// <summary>
        /// Takes no arguments and returns WorkflowEntityMasterMapping elements, a different type
        /// from WorkflowEntityMapping.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getEMdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getEMdetailsResponse")]
        WorkflowEntityMasterMapping[] getEMdetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getEMdetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getEMdetailsResponse")]
        System.Threading.Tasks.Task<WorkflowEntityMasterMapping[]> getEMdetailsAsync();
        
        /// <summary>
        /// Pages through report rows with int page number and rows-per-page values;
        /// getSetUpReport_RowsCountWTM returns a long. A caller can size its pager from that count:
        /// 95 rows at 20 per page gives the ceiling of 95/20, which is 5 pages. Whether pages count
        /// from 0 or 1 is set by the service, not by this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WTMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WTMDetailsResponse")]
        Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WTMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WTMDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_WorkflowTypeMaster[]> getSetup_WTMDetailsAsync(int pagenumber, int rowsperpage);
        
        /// <summary>
        /// Takes int paging arguments; the parameter is named pagenum here, and that name is the
        /// element sent, so it differs from the pagenumber element of getSetup_WTMDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_QMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_QMDetailsResponse")]
        Setup_rpt_QueueMaster[] getSetup_QMDetails(int pagenum, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_QMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_QMDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_QueueMaster[]> getSetup_QMDetailsAsync(int pagenum, int rowsperpage);
        
        /// <summary>
        /// Int paging arguments with the page parameter named pageno.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WBDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WBDetailsResponse")]
        Setup_rpt_WorkfowButtons[] getSetup_WBDetails(int pageno, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WBDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WBDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_WorkfowButtons[]> getSetup_WBDetailsAsync(int pageno, int rowsperpage);
        
        /// <summary>
        /// Uses long paging arguments, unlike the int ones of the WTM, QM and WB reports, so these
        /// values need no narrowing from the long row counts.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WBMDtails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WBMDtailsResponse")]
        Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WBMDtails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WBMDtailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_WorkflowBlotterMetadata[]> getSetup_WBMDtailsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Int paging arguments named pageno and rowsperpage.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WUMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WUMDetailsResponse")]
        Setup_rpt_WorkflowUsergroupMap[] getSetup_WUMDetails(int pageno, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_WUMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_WUMDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_WorkflowUsergroupMap[]> getSetup_WUMDetailsAsync(int pageno, int rowsperpage);
        
        /// <summary>
        /// Int paging arguments named pageno and rowsperpage, returning Setup_rpt_QueueUserGroup
        /// elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_QUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_QUGDetailsResponse")]
        Setup_rpt_QueueUserGroup[] getSetup_QUGDetails(int pageno, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_QUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_QUGDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_QueueUserGroup[]> getSetup_QUGDetailsAsync(int pageno, int rowsperpage);
        
        /// <summary>
        /// Long paging arguments named pageNumber and rowsPerPage, in camel case unlike the
        /// int-paged reports.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBMDeatils", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBMDeatilsResponse")]
        SetUp_Report_Queue_Button_Mapping[] getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBMDeatils", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBMDeatilsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Queue_Button_Mapping[]> getSetUpReport_QBMDeatilsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Long paging arguments; returns SetUp_Report_Queue_Background_Actions elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBADetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBADetailsResponse")]
        SetUp_Report_Queue_Background_Actions[] getSetUpReport_QBADetails(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBADetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_QBADetailsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Actions[]> getSetUpReport_QBADetailsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Long paging arguments; returns SetUp_Report_Workflow_Entity_Mapping elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_WEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_WEMDetailsResponse")]
        SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_WEMDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_WEMDetailsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Workflow_Entity_Mapping[]> getSetUpReport_WEMDetailsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Long paging arguments; returns SetUp_Report_Column_User_Group elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_CUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_CUGDetailsResponse")]
        SetUp_Report_Column_User_Group[] getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_CUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_CUGDetailsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Column_User_Group[]> getSetUpReport_CUGDetailsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Long paging arguments; returns SetUp_Report_Workflow_Button_User_Group_Map elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_BUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_BUGDetailsResponse")]
        SetUp_Report_Workflow_Button_User_Group_Map[] getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_BUGDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_BUGDetailsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Workflow_Button_User_Group_Map[]> getSetUpReport_BUGDetailsAsync(long pageNumber, long rowsPerPage);
        
        /// <summary>
        /// Int paging arguments named pageno and rowsperpage.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_ATDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_ATDetailsResponse")]
        Setup_rpt_Access_type[] getSetup_ATDetails(int pageno, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_ATDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_ATDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_Access_type[]> getSetup_ATDetailsAsync(int pageno, int rowsperpage);
        
        /// <summary>
        /// Int paging arguments; the page parameter is spelled pgeno, and that spelling is the
        /// element name the service reads.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_FACDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_FACDetailsResponse")]
        Setup_rpt_First_Access_Control[] getSetup_FACDetails(int pgeno, int rowsperpage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetup_FACDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetup_FACDetailsResponse")]
        System.Threading.Tasks.Task<Setup_rpt_First_Access_Control[]> getSetup_FACDetailsAsync(int pgeno, int rowsperpage);
        
        /// <summary>
        /// Takes no arguments and returns a long count. Feeding it into an int-paged report needs a
        /// cast, and a count above 2,147,483,647 would not fit the int page arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWTM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWTMResponse")]
        long getSetUpReport_RowsCountWTM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWTM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWTMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWTMAsync();
        
        /// <summary>
        /// Returns a long count with no arguments; the QM suffix matches getSetup_QMDetails, though
        /// the contract itself does not link the two.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQMResponse")]
        long getSetUpReport_RowsCountQM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQMAsync();
        
        /// <summary>
        /// Returns a long count with no arguments; its WB suffix matches getSetup_WBDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWB", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBResponse")]
        long getSetUpReport_RowsCountWB();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWB", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWBAsync();
        
        /// <summary>
        /// Returns a long count; its WUM suffix matches getSetup_WUMDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWUM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWUMResponse")]
        long getSetUpReport_RowsCountWUM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWUM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWUMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWUMAsync();
        
        /// <summary>
        /// Returns a long count; its QUG suffix matches getSetup_QUGDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQUGResponse")]
        long getSetUpReport_RowsCountQUG();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQUGResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQUGAsync();
        
        /// <summary>
        /// Returns a long count; its QBA suffix matches getSetUpReport_QBADetails, which already
        /// pages with longs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBA", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBAResponse")]
        long getSetUpReport_RowsCountQBA();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBA", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBAResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQBAAsync();
        
        /// <summary>
        /// Returns a long count; its WBM suffix matches getSetup_WBMDtails, which takes long paging
        /// arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBMResponse")]
        long getSetUpReport_RowsCountWBM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWBMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWBMAsync();
        
        /// <summary>
        /// Returns a long count; its QBM suffix matches getSetUpReport_QBMDeatils.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBMResponse")]
        long getSetUpReport_RowsCountQBM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountQBMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQBMAsync();
        
        /// <summary>
        /// Returns a long count; its WEM suffix matches getSetUpReport_WEMDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWEM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWEMResponse")]
        long getSetUpReport_RowsCountWEM();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWEM", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountWEMResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWEMAsync();
        
        /// <summary>
        /// Returns a long count; its CUG suffix matches getSetUpReport_CUGDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountCUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountCUGResponse")]
        long getSetUpReport_RowsCountCUG();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountCUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountCUGResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountCUGAsync();
        
        /// <summary>
        /// Returns a long count; its BUG suffix matches getSetUpReport_BUGDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountBUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountBUGResponse")]
        long getSetUpReport_RowsCountBUG();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountBUG", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountBUGResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountBUGAsync();
        
        /// <summary>
        /// Returns a long count; its FAC suffix matches getSetup_FACDetails, which pages with ints.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountFAC", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountFACResponse")]
        long getSetUpReport_RowsCountFAC();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountFAC", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountFACResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountFACAsync();
        
        /// <summary>
        /// Returns a long count; its AT suffix matches getSetup_ATDetails, which pages with ints.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountAT", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountATResponse")]
        long getSetUpReport_RowsCountAT();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountAT", ReplyAction="http://tempuri.org/ISetupWorkflow/getSetUpReport_RowsCountATResponse")]
        System.Threading.Tasks.Task<long> getSetUpReport_RowsCountATAsync();
        
        /// <summary>
        /// Takes a selected id as a string and returns WorkflowEntityMappingLog elements, the same
        /// type get_WEM_Log_Details_ID returns without any argument.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_Log_DetailsResponse")]
        WorkflowEntityMappingLog[] get_WEM_Log_Details(string selectedID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_Log_DetailsResponse")]
        System.Threading.Tasks.Task<WorkflowEntityMappingLog[]> get_WEM_Log_DetailsAsync(string selectedID);
        
        /// <summary>
        /// Takes no arguments yet returns the same log element type as get_WEM_Log_Details.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details_ID", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details_IDResponse")]
        WorkflowEntityMappingLog[] get_WEM_Log_Details_ID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details_ID", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WEM_Log_Details_IDResponse")]
        System.Threading.Tasks.Task<WorkflowEntityMappingLog[]> get_WEM_Log_Details_IDAsync();
        
        /// <summary>
        /// Takes a table name, an id column header and an id, all strings, and returns a single
        /// string, so the caller must parse the result itself.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_Log_tables", ReplyAction="http://tempuri.org/ISetupWorkflow/get_Log_tablesResponse")]
        string get_Log_tables(string tableName, string tableIdHeader, string selectedId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_Log_tables", ReplyAction="http://tempuri.org/ISetupWorkflow/get_Log_tablesResponse")]
        System.Threading.Tasks.Task<string> get_Log_tablesAsync(string tableName, string tableIdHeader, string selectedId);
        
        /// <summary>
        /// Like get_Log_tables but without a selected id; it also returns one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_uniqueID_Log_Tables", ReplyAction="http://tempuri.org/ISetupWorkflow/get_uniqueID_Log_TablesResponse")]
        string get_uniqueID_Log_Tables(string tableName, string idHeaderColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_uniqueID_Log_Tables", ReplyAction="http://tempuri.org/ISetupWorkflow/get_uniqueID_Log_TablesResponse")]
        System.Threading.Tasks.Task<string> get_uniqueID_Log_TablesAsync(string tableName, string idHeaderColumn);
        
        /// <summary>
        /// All six filters are strings, including the dates, so the caller formats fromDate and
        /// toDate as text the service can read; the contract enforces no date format.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatisticsResponse")]
        WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatisticsResponse")]
        System.Threading.Tasks.Task<WorkflowQueueStatistics[]> get_WorkflowQueueStatisticsAsync(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText);
        
        /// <summary>
        /// Takes the login as a string and the workflow as an int, and returns a long rather than a
        /// bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_WFPermissions", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_WFPermissionsResponse")]
        long get_WorkflowQueueStatistics_WFPermissions(string loginID, int workflowID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_WFPermissions", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_WFPermissionsResponse")]
        System.Threading.Tasks.Task<long> get_WorkflowQueueStatistics_WFPermissionsAsync(string loginID, int workflowID);
        
        /// <summary>
        /// Adds an int queueID before the int workflowID; both are ints, so swapping them compiles
        /// without error.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_Queue_Permissions", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_Queue_PermissionsResponse")]
        long get_WorkflowQueueStatistics_Queue_Permissions(string loginID, int queueID, int workflowID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_Queue_Permissions", ReplyAction="http://tempuri.org/ISetupWorkflow/get_WorkflowQueueStatistics_Queue_PermissionsResponse")]
        System.Threading.Tasks.Task<long> get_WorkflowQueueStatistics_Queue_PermissionsAsync(string loginID, int queueID, int workflowID);
        
        /// <summary>
        /// Returns the same WorkflowQueueStatistics type as get_WorkflowQueueStatistics, keyed only
        /// by a reference string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetSearchedRef", ReplyAction="http://tempuri.org/ISetupWorkflow/GetSearchedRefResponse")]
        WorkflowQueueStatistics[] GetSearchedRef(string refNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetSearchedRef", ReplyAction="http://tempuri.org/ISetupWorkflow/GetSearchedRefResponse")]
        System.Threading.Tasks.Task<WorkflowQueueStatistics[]> GetSearchedRefAsync(string refNo);
        
        /// <summary>
        /// Takes the workflow id as a long and returns the MultiEdit Workflow_Sequence_Master type
        /// that SetWorkflowSequenceSetting and its _Checker form accept.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterDataResponse")]
        PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterDataResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[]> getWorkflowSequenceMasterDataAsync(long workflowId);
        
        /// <summary>
        /// Takes no arguments and returns the same Workflow_Sequence_Master type as
        /// getWorkflowSequenceMasterData.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_ALL", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_ALLResponse")]
        PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_ALL", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_ALLResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[]> getWorkflowSequenceMasterData_ALLAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_CheckerResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowSequenceMasterData_CheckerResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker[]> getWorkflowSequenceMasterData_CheckerAsync(long workflowId, string mode);
        
        /// <summary>
        /// Accepts the MultiEdit Workflow_Sequence_Master array plus mode and user strings;
        /// SetWorkflowSequenceSetting sends the array alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting_CheckerResponse")]
        bool SetWorkflowSequenceSetting_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting_CheckerResponse")]
        System.Threading.Tasks.Task<bool> SetWorkflowSequenceSetting_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user);
        
        /// <summary>
        /// Identifies the item by an int CheckerId; the actionName string decides the outcome
        /// inside one operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectWSMData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectWSMDataResponse")]
        bool VerifyRejectWSMData(int CheckerId, string actionName, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyRejectWSMData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyRejectWSMDataResponse")]
        System.Threading.Tasks.Task<bool> VerifyRejectWSMDataAsync(int CheckerId, string actionName, string user);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowNames", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowNamesResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[] GetWorkflowNames();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowNames", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowNamesResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[]> GetWorkflowNamesAsync();
        
        /// <summary>
        /// Sends only the array; no user or mode travels with it, unlike the _Checker form.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSettingResponse")]
        bool SetWorkflowSequenceSetting(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSetting", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWorkflowSequenceSettingResponse")]
        System.Threading.Tasks.Task<bool> SetWorkflowSequenceSettingAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr);
        
        /// <summary>
        /// Takes the id as a string, while the matching read takes its workflow id as a long.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteWorkflowSequenceSetting", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteWorkflowSequenceSettingResponse")]
        bool DeleteWorkflowSequenceSetting(string WSM_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteWorkflowSequenceSetting", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteWorkflowSequenceSettingResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowSequenceSettingAsync(string WSM_Id);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllUsersWSS", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllUsersWSSResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1[] GetAllUsersWSS(string WorkflowCode, string selection_level);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllUsersWSS", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllUsersWSSResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1[]> GetAllUsersWSSAsync(string WorkflowCode, string selection_level);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWSSWorkflowNames", ReplyAction="http://tempuri.org/ISetupWorkflow/getWSSWorkflowNamesResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow[] getWSSWorkflowNames(long wtmid);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWSSWorkflowNames", ReplyAction="http://tempuri.org/ISetupWorkflow/getWSSWorkflowNamesResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow[]> getWSSWorkflowNamesAsync(long wtmid);
        
        /// <summary>
        /// Sends six scalars rather than an object; display_Priority and wtm_Id are ints and the
        /// rest strings, so a priority held as text must be parsed before the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertUpdateWorkflowSequenceSettings", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertUpdateWorkflowSequenceSettingsResponse")]
        bool InsertUpdateWorkflowSequenceSettings(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertUpdateWorkflowSequenceSettings", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertUpdateWorkflowSequenceSettingsResponse")]
        System.Threading.Tasks.Task<bool> InsertUpdateWorkflowSequenceSettingsAsync(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData_WSS", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData_WSSResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(string workflowId, string Selection_level);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData_WSS", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData_WSSResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS[]> getWorkflowBlotterMetaData_WSSAsync(string workflowId, string Selection_level);
        
        /// <summary>
        /// Maps one login string to one id string; the id comes back as text, not a number.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetUserId", ReplyAction="http://tempuri.org/ISetupWorkflow/GetUserIdResponse")]
        string GetUserId(string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetUserId", ReplyAction="http://tempuri.org/ISetupWorkflow/GetUserIdResponse")]
        System.Threading.Tasks.Task<string> GetUserIdAsync(string LoginID);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaDataResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string selectionlevel, string selectionkey);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaData", ReplyAction="http://tempuri.org/ISetupWorkflow/getWorkflowBlotterMetaDataResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData[]> getWorkflowBlotterMetaDataAsync(string workflowId, string selectionlevel, string selectionkey);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_Rpt_Workflow_Actions_TimeStamp", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_Rpt_Workflow_Actions_TimeStampResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_Rpt_Workflow_Actions_TimeStamp", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_Rpt_Workflow_Actions_TimeStampResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp[]> Get_Rpt_Workflow_Actions_TimeStampAsync(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_Queue_ID_Name_Combo", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_Queue_ID_Name_ComboResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_Queue_ID_Name_Combo", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_Queue_ID_Name_ComboResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo[]> Get_Queue_ID_Name_ComboAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_LoginIds", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_LoginIdsResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins[] Get_LoginIds();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_LoginIds", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_LoginIdsResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins[]> Get_LoginIdsAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetQueueDensity", ReplyAction="http://tempuri.org/ISetupWorkflow/GetQueueDensityResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC[] GetQueueDensity(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC qd);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetQueueDensity", ReplyAction="http://tempuri.org/ISetupWorkflow/GetQueueDensityResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC[]> GetQueueDensityAsync(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC qd);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllTemplates", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllTemplatesResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts[] GetAllTemplates();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllTemplates", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllTemplatesResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts[]> GetAllTemplatesAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_User_Access_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_User_Access_LogResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC[] Get_User_Access_Log();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_User_Access_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_User_Access_LogResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC[]> Get_User_Access_LogAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Update_User_Access_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Update_User_Access_LogResponse")]
        bool Update_User_Access_Log(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC wfam);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Update_User_Access_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Update_User_Access_LogResponse")]
        System.Threading.Tasks.Task<bool> Update_User_Access_LogAsync(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC wfam);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllMappedWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllMappedWorkflowsResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[] GetAllMappedWorkflows();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllMappedWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllMappedWorkflowsResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[]> GetAllMappedWorkflowsAsync();
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_WF_Transaction_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_WF_Transaction_LogResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog[] Get_WF_Transaction_Log(int workflowId);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/Get_WF_Transaction_Log", ReplyAction="http://tempuri.org/ISetupWorkflow/Get_WF_Transaction_LogResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog[]> Get_WF_Transaction_LogAsync(int workflowId);
        
        /// <summary>
        /// Returns a dictionary of dictionaries and carries no XmlSerializerFormat: the
        /// XmlSerializer cannot handle IDictionary types, while the DataContractSerializer writes
        /// each dictionary as a list of key/value entries. Keys are unique within each dictionary,
        /// and the order of entries after deserialization should not be relied on.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/WorkflowExportScripts", ReplyAction="http://tempuri.org/ISetupWorkflow/WorkflowExportScriptsResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>> WorkflowExportScripts(string workflowCode);
        
        /// <summary>
        /// The awaited form yields the same nested dictionary and uses the same serializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/WorkflowExportScripts", ReplyAction="http://tempuri.org/ISetupWorkflow/WorkflowExportScriptsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>>> WorkflowExportScriptsAsync(string workflowCode);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowObjectMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowObjectMappingResponse")]
        PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping GetWorkflowObjectMapping(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage);
        
        // Its ContractTypes are XmlSerializer types (no data contracts): they travel as the XmlSerializer writes them.
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowObjectMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowObjectMappingResponse")]
        System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping> GetWorkflowObjectMappingAsync(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage);
        
        /// <summary>
        /// Every argument is a string, including operation, so which change is made depends on a
        /// value the contract does not fix.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/MapUnmap", ReplyAction="http://tempuri.org/ISetupWorkflow/MapUnmapResponse")]
        bool MapUnmap(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/MapUnmap", ReplyAction="http://tempuri.org/ISetupWorkflow/MapUnmapResponse")]
        System.Threading.Tasks.Task<bool> MapUnmapAsync(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier);
        
        /// <summary>
        /// Takes one code string and returns MAPLEContractGetData elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetMapleIconData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetMapleIconDataResponse")]
        MAPLEContractGetData[] GetMapleIconData(string Wtm_code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetMapleIconData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetMapleIconDataResponse")]
        System.Threading.Tasks.Task<MAPLEContractGetData[]> GetMapleIconDataAsync(string Wtm_code);
        
        /// <summary>
        /// Takes an int id named wbId, while SetWBPelriVoData names the same kind of argument WbId;
        /// the element names differ in case.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWBPelriVoData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWBPelriVoDataResponse")]
        WBPelriVoData[] GetWBPelriVoData(int wbId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWBPelriVoData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWBPelriVoDataResponse")]
        System.Threading.Tasks.Task<WBPelriVoData[]> GetWBPelriVoDataAsync(int wbId);
        
        /// <summary>
        /// Writes one int id and five strings in one call; the bool reply reports the service's
        /// result.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWBPelriVoData", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWBPelriVoDataResponse")]
        bool SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SetWBPelriVoData", ReplyAction="http://tempuri.org/ISetupWorkflow/SetWBPelriVoDataResponse")]
        System.Threading.Tasks.Task<bool> SetWBPelriVoDataAsync(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression);
        
        /// <summary>
        /// Takes one ModuleType string and returns RCADetails, the same type ChkRCALabelExist
        /// returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchRightActionDataResponse")]
        RCADetails[] FetchRightActionData(string ModuleType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchRightActionDataResponse")]
        System.Threading.Tasks.Task<RCADetails[]> FetchRightActionDataAsync(string ModuleType);
        
        /// <summary>
        /// Four strings; the parameter is spelled strlable, and that spelling is the element name
        /// sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertRightActionDataResponse")]
        bool InsertRightActionData(string strlable, string strid, string LoginName, string ModuleType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertRightActionDataResponse")]
        System.Threading.Tasks.Task<bool> InsertRightActionDataAsync(string strlable, string strid, string LoginName, string ModuleType);
        
        /// <summary>
        /// Takes the same strid string as InsertRightActionData and answers with a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDatainRCA", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDatainRCAResponse")]
        bool CheckDatainRCA(string strid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDatainRCA", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDatainRCAResponse")]
        System.Threading.Tasks.Task<bool> CheckDatainRCAAsync(string strid);
        
        /// <summary>
        /// A method and a type share the name ModuleType; C# looks up type names among types only,
        /// so the return type still means the ModuleType type, not this method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ModuleType", ReplyAction="http://tempuri.org/ISetupWorkflow/ModuleTypeResponse")]
        ModuleType[] ModuleType();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ModuleType", ReplyAction="http://tempuri.org/ISetupWorkflow/ModuleTypeResponse")]
        System.Threading.Tasks.Task<ModuleType[]> ModuleTypeAsync();
        
        /// <summary>
        /// Takes a single id string, I_Id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRightActionDataResponse")]
        bool DeleteRightActionData(string I_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRightActionData", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRightActionDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteRightActionDataAsync(string I_Id);
        
        /// <summary>
        /// Returns WFTypeMaster elements, the same type FetchWorkFlowTypeDetails, GetWorkflowType
        /// and SaveWFTypeData use.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillWFType", ReplyAction="http://tempuri.org/ISetupWorkflow/FillWFTypeResponse")]
        WFTypeMaster[] FillWFType(string WFType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillWFType", ReplyAction="http://tempuri.org/ISetupWorkflow/FillWFTypeResponse")]
        System.Threading.Tasks.Task<WFTypeMaster[]> FillWFTypeAsync(string WFType);
        
        /// <summary>
        /// Takes the workflow type id as a string and returns QueueMDetail elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/FillQueueResponse")]
        QueueMDetail[] FillQueue(string WFType_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/FillQueueResponse")]
        System.Threading.Tasks.Task<QueueMDetail[]> FillQueueAsync(string WFType_Id);
        
        /// <summary>
        /// Takes a long workflow id and returns ButtonMasterDetail; the _Checker form adds a Mode
        /// string and returns ButtonMasterDetail_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FillButtonMstDetailsResponse")]
        ButtonMasterDetail[] FillButtonMstDetails(long WorkflowId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FillButtonMstDetailsResponse")]
        System.Threading.Tasks.Task<ButtonMasterDetail[]> FillButtonMstDetailsAsync(long WorkflowId);
        
        /// <summary>
        /// Same long id as FillButtonMstDetails plus a Mode string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails_CheckerResponse")]
        ButtonMasterDetail_Checker[] FillButtonMstDetails_Checker(long WorkflowId, string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillButtonMstDetails_CheckerResponse")]
        System.Threading.Tasks.Task<ButtonMasterDetail_Checker[]> FillButtonMstDetails_CheckerAsync(long WorkflowId, string Mode);
        
        /// <summary>
        /// Takes a user name string and returns UserGroup elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/GetUserGroupResponse")]
        UserGroup[] GetUserGroup(string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/GetUserGroupResponse")]
        System.Threading.Tasks.Task<UserGroup[]> GetUserGroupAsync(string UserName);
        
        /// <summary>
        /// Deletes by id string plus login; DeleteButtons_Checker instead sends ButtonMaster rows.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtons", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonsResponse")]
        bool DeleteButtons(string DelID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtons", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonsResponse")]
        System.Threading.Tasks.Task<bool> DeleteButtonsAsync(string DelID, string Login);
        
        /// <summary>
        /// Sends whole ButtonMaster rows with a workflow id string and login, while DeleteButtons
        /// sends just an id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtons_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtons_CheckerResponse")]
        bool DeleteButtons_Checker(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtons_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtons_CheckerResponse")]
        System.Threading.Tasks.Task<bool> DeleteButtons_CheckerAsync(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        /// <summary>
        /// Takes no arguments and returns CommonData, the same type WorkflowSuperType and the
        /// CommonData operation return.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExecutionObjType", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExecutionObjTypeResponse")]
        CommonData[] FillExecutionObjType();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExecutionObjType", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExecutionObjTypeResponse")]
        System.Threading.Tasks.Task<CommonData[]> FillExecutionObjTypeAsync();
        
        /// <summary>
        /// Takes a long workflow id and a login string in one call; the bool reply covers the whole
        /// request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteAllButtonsAndQueueMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteAllButtonsAndQueueMappingResponse")]
        bool DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteAllButtonsAndQueueMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteAllButtonsAndQueueMappingResponse")]
        System.Threading.Tasks.Task<bool> DeleteAllButtonsAndQueueMappingAsync(long WorkflowId, string Login);
        
        /// <summary>
        /// Takes the button id as a string plus the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckMappingForButtons", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckMappingForButtonsResponse")]
        bool CheckMappingForButtons(string ButtonID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckMappingForButtons", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckMappingForButtonsResponse")]
        System.Threading.Tasks.Task<bool> CheckMappingForButtonsAsync(string ButtonID, string Login);
        
        /// <summary>
        /// Sends an array of UserGrpID with a MappingFlag bool; CreatedBy comes first and ButtonID
        /// third, and both are strings, so swapping them compiles.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertButtonUsersMap", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertButtonUsersMapResponse")]
        bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertButtonUsersMap", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertButtonUsersMapResponse")]
        System.Threading.Tasks.Task<bool> InsertButtonUsersMapAsync(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag);
        
        /// <summary>
        /// Takes CreatedBy then ButtonID, both strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtonUsersMap", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonUsersMapResponse")]
        bool DeleteButtonUsersMap(string CreatedBy, string ButtonID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtonUsersMap", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonUsersMapResponse")]
        System.Threading.Tasks.Task<bool> DeleteButtonUsersMapAsync(string CreatedBy, string ButtonID);
        
        /// <summary>
        /// Takes no arguments and answers with a bool, so the request body is an empty wrapper.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckButtonUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckButtonUserGroupResponse")]
        bool CheckButtonUserGroup();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckButtonUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckButtonUserGroupResponse")]
        System.Threading.Tasks.Task<bool> CheckButtonUserGroupAsync();
        
        /// <summary>
        /// BtnID is a long here, while AllUsersBUG takes its button id as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateTabButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateTabButtonDetailsResponse")]
        bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateTabButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateTabButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> UpdateTabButtonDetailsAsync(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login);
        
        /// <summary>
        /// Sends ButtonMaster rows with a workflow id string and login; the _Checker form has
        /// exactly the same signature.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFBResponse")]
        bool SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFBResponse")]
        System.Threading.Tasks.Task<bool> SaveButtonDetailsWFBAsync(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        /// <summary>
        /// Identical parameters to SaveButtonDetailsWFB; only the Action separates the two, so
        /// calling the wrong method sends the same body to the other operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB_CheckerResponse")]
        bool SaveButtonDetailsWFB_Checker(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsWFB_CheckerResponse")]
        System.Threading.Tasks.Task<bool> SaveButtonDetailsWFB_CheckerAsync(ButtonMaster[] buttonmaster, string WFId, string Login);
        
        /// <summary>
        /// Takes the button id as a string and returns BUGMap elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllUsersBUG", ReplyAction="http://tempuri.org/ISetupWorkflow/AllUsersBUGResponse")]
        BUGMap[] AllUsersBUG(string BtnID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AllUsersBUG", ReplyAction="http://tempuri.org/ISetupWorkflow/AllUsersBUGResponse")]
        System.Threading.Tasks.Task<BUGMap[]> AllUsersBUGAsync(string BtnID);
        
        /// <summary>
        /// Takes no arguments and returns TabDetail, the same type TabButtonDetails returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/TabDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/TabDetailsResponse")]
        TabDetail[] TabDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/TabDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/TabDetailsResponse")]
        System.Threading.Tasks.Task<TabDetail[]> TabDetailsAsync();
        
        /// <summary>
        /// Takes a long button id and a string tab id, and returns the same TabDetail type as
        /// TabDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/TabButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/TabButtonDetailsResponse")]
        TabDetail[] TabButtonDetails(long BtnId, string TabId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/TabButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/TabButtonDetailsResponse")]
        System.Threading.Tasks.Task<TabDetail[]> TabButtonDetailsAsync(long BtnId, string TabId);
        
        /// <summary>
        /// Sends ButtonMaster rows with a DeleteFlag; VerifyButtonDetails_Checker names the item by
        /// an int CheckerID instead.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyButtonDetailsResponse")]
        bool VerifyButtonDetails(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> VerifyButtonDetailsAsync(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login);
        
        /// <summary>
        /// Identifies the item by an int CheckerID, with DeleteFlag, workflow id and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails_CheckerResponse")]
        bool VerifyButtonDetails_Checker(int CheckerID, bool DeleteFlag, string WFId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyButtonDetails_CheckerResponse")]
        System.Threading.Tasks.Task<bool> VerifyButtonDetails_CheckerAsync(int CheckerID, bool DeleteFlag, string WFId, string Login);
        
        /// <summary>
        /// CheckerID is a string here, unlike the int in VerifyButtonDetails_Checker, and WFBID is
        /// passed as a separate string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectButtonDetailsResponse")]
        bool RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> RejectButtonDetailsAsync(string CheckerID, bool DeleteFlag, string WFBID, string Login);
        
        /// <summary>
        /// Takes a string checker id and returns RequestedBy, the same type the access type and
        /// second access control variants return.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetRequestedByResponse")]
        RequestedBy[] GetRequestedBy(string checkerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetRequestedByResponse")]
        System.Threading.Tasks.Task<RequestedBy[]> GetRequestedByAsync(string checkerid);
        
        /// <summary>
        /// Takes a search string and returns WFTypeMaster elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetailsResponse")]
        WFTypeMaster[] FetchWorkFlowTypeDetails(string WTMSearch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetailsResponse")]
        System.Threading.Tasks.Task<WFTypeMaster[]> FetchWorkFlowTypeDetailsAsync(string WTMSearch);
        
        /// <summary>
        /// Adds a mode string and returns WFTypeMaster_Checker instead of WFTypeMaster.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails_CheckerResponse")]
        WFTypeMaster_Checker[] FetchWorkFlowTypeDetails_Checker(string WTMSearch, string mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypeDetails_CheckerResponse")]
        System.Threading.Tasks.Task<WFTypeMaster_Checker[]> FetchWorkFlowTypeDetails_CheckerAsync(string WTMSearch, string mode);
        
        /// <summary>
        /// Takes no arguments and returns CommonData elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/WorkflowSuperType", ReplyAction="http://tempuri.org/ISetupWorkflow/WorkflowSuperTypeResponse")]
        CommonData[] WorkflowSuperType();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/WorkflowSuperType", ReplyAction="http://tempuri.org/ISetupWorkflow/WorkflowSuperTypeResponse")]
        System.Threading.Tasks.Task<CommonData[]> WorkflowSuperTypeAsync();
        
        /// <summary>
        /// Returns Usergrp, the type UpdateWorkflowUsergroupMap accepts; GetAllUsersWSS returns a
        /// different Usergrp1 type through the XmlSerializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllUsers", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllUsersResponse")]
        Usergrp[] GetAllUsers(string WorkflowCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAllUsers", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAllUsersResponse")]
        System.Threading.Tasks.Task<Usergrp[]> GetAllUsersAsync(string WorkflowCode);
        
        /// <summary>
        /// Sends an array of WFTypeMaster with the login; the _Checker and Update forms have the
        /// same signature.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveWFTypeDataResponse")]
        bool SaveWFTypeData(WFTypeMaster[] wftypemaster, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveWFTypeDataResponse")]
        System.Threading.Tasks.Task<bool> SaveWFTypeDataAsync(WFTypeMaster[] wftypemaster, string Login);
        
        /// <summary>
        /// Same signature as SaveWFTypeData; only the Action differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveWFTypeData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveWFTypeData_CheckerResponse")]
        bool SaveWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveWFTypeData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveWFTypeData_CheckerResponse")]
        System.Threading.Tasks.Task<bool> SaveWFTypeData_CheckerAsync(WFTypeMaster[] wftypemaster, string Login);
        
        /// <summary>
        /// Takes one code string and answers with a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckCodeDuplicate", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckCodeDuplicateResponse")]
        bool CheckCodeDuplicate(string strCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckCodeDuplicate", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckCodeDuplicateResponse")]
        System.Threading.Tasks.Task<bool> CheckCodeDuplicateAsync(string strCode);
        
        /// <summary>
        /// Takes one name string and answers with a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckNameDuplicate_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckNameDuplicate_CheckerResponse")]
        bool CheckNameDuplicate_Checker(string strName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckNameDuplicate_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckNameDuplicate_CheckerResponse")]
        System.Threading.Tasks.Task<bool> CheckNameDuplicate_CheckerAsync(string strName);
        
        /// <summary>
        /// All four arguments are strings, including ActiveYN, so the flag travels as text whose
        /// accepted values the contract does not fix.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ActivateWFType", ReplyAction="http://tempuri.org/ISetupWorkflow/ActivateWFTypeResponse")]
        bool ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ActivateWFType", ReplyAction="http://tempuri.org/ISetupWorkflow/ActivateWFTypeResponse")]
        System.Threading.Tasks.Task<bool> ActivateWFTypeAsync(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login);
        
        /// <summary>
        /// Takes both a workflow id and a workflow code, plus a Usergrp array and a MappingFlag
        /// bool; the id and code are both strings, so their order is not checked by the compiler.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWorkflowUsergroupMap", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWorkflowUsergroupMapResponse")]
        bool UpdateWorkflowUsergroupMap(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWorkflowUsergroupMap", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWorkflowUsergroupMapResponse")]
        System.Threading.Tasks.Task<bool> UpdateWorkflowUsergroupMapAsync(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login);
        
        /// <summary>
        /// Takes a workflow id string and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteWfUserGroupMap", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteWfUserGroupMapResponse")]
        bool deleteWfUserGroupMap(string WorkflowID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/deleteWfUserGroupMap", ReplyAction="http://tempuri.org/ISetupWorkflow/deleteWfUserGroupMapResponse")]
        System.Threading.Tasks.Task<bool> deleteWfUserGroupMapAsync(string WorkflowID, string Login);
        
        /// <summary>
        /// Sends several workflow ids packed into one string, mappedWorkflowIDs; the contract does
        /// not fix how they are separated.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdatePartnerWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdatePartnerWorkflowsResponse")]
        bool UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdatePartnerWorkflows", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdatePartnerWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> UpdatePartnerWorkflowsAsync(string WorkflowID, string mappedWorkflowIDs);
        
        /// <summary>
        /// Same signature as SaveWFTypeData but a different Action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWFTypeDataResponse")]
        bool UpdateWFTypeData(WFTypeMaster[] wftypemaster, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWFTypeDataResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFTypeDataAsync(WFTypeMaster[] wftypemaster, string Login);
        
        /// <summary>
        /// Same signature as UpdateWFTypeData; only the Action tells them apart.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData_CheckerResponse")]
        bool UpdateWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateWFTypeData_CheckerResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFTypeData_CheckerAsync(WFTypeMaster[] wftypemaster, string Login);
        
        /// <summary>
        /// Takes an int CheckerId and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWFTypeDataResponse")]
        bool VerifyWFTypeData(int CheckerId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyWFTypeDataResponse")]
        System.Threading.Tasks.Task<bool> VerifyWFTypeDataAsync(int CheckerId, string Login);
        
        /// <summary>
        /// Takes an int CheckerId, as VerifyWFTypeData does, while most other Reject operations
        /// here take the checker id as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectWFTypeDataResponse")]
        bool RejectWFTypeData(int CheckerId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectWFTypeData", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectWFTypeDataResponse")]
        System.Threading.Tasks.Task<bool> RejectWFTypeDataAsync(int CheckerId, string Login);
        
        /// <summary>
        /// Returns one string for a workflow code and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWFTypeSPData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWFTypeSPDataResponse")]
        string GetWFTypeSPData(string workflowCode, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWFTypeSPData", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWFTypeSPDataResponse")]
        System.Threading.Tasks.Task<string> GetWFTypeSPDataAsync(string workflowCode, string Login);
        
        /// <summary>
        /// Takes a template name string and returns TemplateDetail elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchTemplates", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchTemplatesResponse")]
        TemplateDetail[] FetchTemplates(string TemplateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchTemplates", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchTemplatesResponse")]
        System.Threading.Tasks.Task<TemplateDetail[]> FetchTemplatesAsync(string TemplateName);
        
        /// <summary>
        /// Takes SuperType and Config strings and returns WFTypeMaster elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypesforTPLWFM", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypesforTPLWFMResponse")]
        WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypesforTPLWFM", ReplyAction="http://tempuri.org/ISetupWorkflow/FetchWorkFlowTypesforTPLWFMResponse")]
        System.Threading.Tasks.Task<WFTypeMaster[]> FetchWorkFlowTypesforTPLWFMAsync(string SuperType, string Config);
        
        /// <summary>
        /// Takes a template id and objectType string and returns WFLTempMap, the same type the
        /// GetTemplateWorkflowDetails operations return.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/MappedTemplateWorkFlowTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/MappedTemplateWorkFlowTypesResponse")]
        WFLTempMap[] MappedTemplateWorkFlowTypes(string TemplateId, string objectType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/MappedTemplateWorkFlowTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/MappedTemplateWorkFlowTypesResponse")]
        System.Threading.Tasks.Task<WFLTempMap[]> MappedTemplateWorkFlowTypesAsync(string TemplateId, string objectType);
        
        /// <summary>
        /// A method named CommonData returns the CommonData type; type-name lookup in C# ignores
        /// methods, so the array type still resolves to the class.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CommonData", ReplyAction="http://tempuri.org/ISetupWorkflow/CommonDataResponse")]
        CommonData[] CommonData(string DataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CommonData", ReplyAction="http://tempuri.org/ISetupWorkflow/CommonDataResponse")]
        System.Threading.Tasks.Task<CommonData[]> CommonDataAsync(string DataType);
        
        /// <summary>
        /// Takes WorkflowTypeID as a string array, so one call can carry several workflow types,
        /// while SaveTemplateWorkFlowMapping_Checker takes a single WorkflowTypeID string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMappingResponse")]
        bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMappingResponse")]
        System.Threading.Tasks.Task<bool> SaveTemplateWorkFlowMappingAsync(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName);
        
        /// <summary>
        /// Takes four strings, identifying the mapping by template id, SuperType, Config and
        /// objectType together.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteTemplateWorkflowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteTemplateWorkflowMappingResponse")]
        bool DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteTemplateWorkflowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteTemplateWorkflowMappingResponse")]
        System.Threading.Tasks.Task<bool> DeleteTemplateWorkflowMappingAsync(string TemplateId, string SuperType, string Config, string objectType);
        
        /// <summary>
        /// Takes a Mode string and returns the same WFLTempMap type as GetTemplateWorkflowDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails_CheckerResponse")]
        WFLTempMap[] GetTemplateWorkflowDetails_Checker(string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails_CheckerResponse")]
        System.Threading.Tasks.Task<WFLTempMap[]> GetTemplateWorkflowDetails_CheckerAsync(string Mode);
        
        /// <summary>
        /// Ten strings, including both ids and names and an ActionFlag; because every argument is a
        /// string, a misordered positional call compiles.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping_CheckerResponse")]
        bool SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveTemplateWorkFlowMapping_CheckerResponse")]
        System.Threading.Tasks.Task<bool> SaveTemplateWorkFlowMapping_CheckerAsync(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag);
        
        /// <summary>
        /// Nine strings, with CheckerID as a string and workflowName last; ActionFlag's values are
        /// not fixed by the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyTemplateWorkFlowMappingResponse")]
        bool VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyTemplateWorkFlowMappingResponse")]
        System.Threading.Tasks.Task<bool> VerifyTemplateWorkFlowMappingAsync(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName);
        
        /// <summary>
        /// Takes the checker id as a string and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectTemplateWorkFlowMappingResponse")]
        bool RejectTemplateWorkFlowMapping(string CheckerID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectTemplateWorkFlowMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectTemplateWorkFlowMappingResponse")]
        System.Threading.Tasks.Task<bool> RejectTemplateWorkFlowMappingAsync(string CheckerID, string Login);
        
        /// <summary>
        /// The last parameter is named Action, which only names an element in the message body; it
        /// is unrelated to the SOAP Action header set on the attribute above.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DuplicateMapChecker", ReplyAction="http://tempuri.org/ISetupWorkflow/DuplicateMapCheckerResponse")]
        bool DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DuplicateMapChecker", ReplyAction="http://tempuri.org/ISetupWorkflow/DuplicateMapCheckerResponse")]
        System.Threading.Tasks.Task<bool> DuplicateMapCheckerAsync(string TemplateId, string WorkflowTypeID, string objectType, string Action);
        
        /// <summary>
        /// Takes no arguments and returns WFLTempMap elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetailsResponse")]
        WFLTempMap[] GetTemplateWorkflowDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/GetTemplateWorkflowDetailsResponse")]
        System.Threading.Tasks.Task<WFLTempMap[]> GetTemplateWorkflowDetailsAsync();
        
        /// <summary>
        /// Takes no arguments and returns AccessDetail; the _Checker form adds Mode and returns
        /// AccessDetail_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AccessTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/AccessTypesResponse")]
        AccessDetail[] AccessTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AccessTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/AccessTypesResponse")]
        System.Threading.Tasks.Task<AccessDetail[]> AccessTypesAsync();
        
        /// <summary>
        /// Adds a Mode string and returns AccessDetail_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AccessTypes_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/AccessTypes_CheckerResponse")]
        AccessDetail_Checker[] AccessTypes_Checker(string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/AccessTypes_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/AccessTypes_CheckerResponse")]
        System.Threading.Tasks.Task<AccessDetail_Checker[]> AccessTypes_CheckerAsync(string Mode);
        
        /// <summary>
        /// Sends an AccessType array, whose parameter is named I_FillStruQueue; that name is the
        /// element name on the wire.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessTypesResponse")]
        bool FillAccessTypes(AccessType[] I_FillStruQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessTypes", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessTypesResponse")]
        System.Threading.Tasks.Task<bool> FillAccessTypesAsync(AccessType[] I_FillStruQueue, string Login);
        
        /// <summary>
        /// Same signature as FillAccessTypes; only the Action differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessTypes_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessTypes_CheckerResponse")]
        bool FillAccessTypes_Checker(AccessType[] I_FillStruQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessTypes_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessTypes_CheckerResponse")]
        System.Threading.Tasks.Task<bool> FillAccessTypes_CheckerAsync(AccessType[] I_FillStruQueue, string Login);
        
        /// <summary>
        /// This method shares its name with the FirstAccessControl type that FillAccessDetails
        /// accepts, yet returns FirstAccessDetail; in type positions C# resolves the name to the
        /// type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FirstAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/FirstAccessControlResponse")]
        FirstAccessDetail[] FirstAccessControl();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FirstAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/FirstAccessControlResponse")]
        System.Threading.Tasks.Task<FirstAccessDetail[]> FirstAccessControlAsync();
        
        /// <summary>
        /// Adds a Mode string and returns FirstAccessDetail_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FirstAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FirstAccessControl_CheckerResponse")]
        FirstAccessDetail_Checker[] FirstAccessControl_Checker(string Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FirstAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FirstAccessControl_CheckerResponse")]
        System.Threading.Tasks.Task<FirstAccessDetail_Checker[]> FirstAccessControl_CheckerAsync(string Mode);
        
        /// <summary>
        /// Takes a single id string and no login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteAccessType", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteAccessTypeResponse")]
        bool DeleteAccessType(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteAccessType", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteAccessTypeResponse")]
        System.Threading.Tasks.Task<bool> DeleteAccessTypeAsync(string id);
        
        /// <summary>
        /// Takes no arguments and returns WFTypeMaster elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowType", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowTypeResponse")]
        WFTypeMaster[] GetWorkflowType();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetWorkflowType", ReplyAction="http://tempuri.org/ISetupWorkflow/GetWorkflowTypeResponse")]
        System.Threading.Tasks.Task<WFTypeMaster[]> GetWorkflowTypeAsync();
        
        /// <summary>
        /// Its array type FirstAccessControl is a type with the same name as the FirstAccessControl
        /// method; the parameter position makes C# pick the type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessDetailsResponse")]
        bool FillAccessDetails(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessDetailsResponse")]
        System.Threading.Tasks.Task<bool> FillAccessDetailsAsync(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        /// <summary>
        /// Same signature as FillAccessDetails; only the Action differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessDetails_CheckerResponse")]
        bool FillAccessDetails_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillAccessDetails_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/FillAccessDetails_CheckerResponse")]
        System.Threading.Tasks.Task<bool> FillAccessDetails_CheckerAsync(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        /// <summary>
        /// Takes no arguments and returns SecondAccessDetail; its name matches the
        /// SecondAccessControl type that FillSecondAccessDetail accepts.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/SecondAccessControlResponse")]
        SecondAccessDetail[] SecondAccessControl();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/SecondAccessControlResponse")]
        System.Threading.Tasks.Task<SecondAccessDetail[]> SecondAccessControlAsync();
        
        /// <summary>
        /// Takes an id string and login; its _Checker form sends whole FirstAccessControl rows
        /// instead.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControlResponse")]
        bool DeleteFirstAccessControl(string id, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControlResponse")]
        System.Threading.Tasks.Task<bool> DeleteFirstAccessControlAsync(string id, string Login);
        
        /// <summary>
        /// Sends FirstAccessControl rows with the login rather than an id string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl_CheckerResponse")]
        bool DeleteFirstAccessControl_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteFirstAccessControl_CheckerResponse")]
        System.Threading.Tasks.Task<bool> DeleteFirstAccessControl_CheckerAsync(FirstAccessControl[] I_FillStruAddQueue, string Login);
        
        /// <summary>
        /// Sends SecondAccessControl rows with no login argument.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillSecondAccessDetail", ReplyAction="http://tempuri.org/ISetupWorkflow/FillSecondAccessDetailResponse")]
        bool FillSecondAccessDetail(SecondAccessControl[] I_FillStruAddQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillSecondAccessDetail", ReplyAction="http://tempuri.org/ISetupWorkflow/FillSecondAccessDetailResponse")]
        System.Threading.Tasks.Task<bool> FillSecondAccessDetailAsync(SecondAccessControl[] I_FillStruAddQueue);
        
        /// <summary>
        /// Takes no arguments and returns FourthAccessDetail elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FourthAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/FourthAccessControlResponse")]
        FourthAccessDetail[] FourthAccessControl();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FourthAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/FourthAccessControlResponse")]
        System.Threading.Tasks.Task<FourthAccessDetail[]> FourthAccessControlAsync();
        
        /// <summary>
        /// Takes a single id string and no login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteSecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteSecondAccessControlResponse")]
        bool DeleteSecondAccessControl(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteSecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteSecondAccessControlResponse")]
        System.Threading.Tasks.Task<bool> DeleteSecondAccessControlAsync(string id);
        
        /// <summary>
        /// Three strings: the record id, U_Id and U_Id_Mapped; swapping U_Id and U_Id_Mapped
        /// compiles without error.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateMappingResponse")]
        bool UpdateMapping(string ID, string U_Id, string U_Id_Mapped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateMappingResponse")]
        System.Threading.Tasks.Task<bool> UpdateMappingAsync(string ID, string U_Id, string U_Id_Mapped);
        
        /// <summary>
        /// Takes the same U_Id and U_Id_Mapped pair as InsertMapping. As a separate request, its
        /// answer can be stale by the time InsertMapping arrives.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckForDuplicateUserGrpMap", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckForDuplicateUserGrpMapResponse")]
        bool CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckForDuplicateUserGrpMap", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckForDuplicateUserGrpMapResponse")]
        System.Threading.Tasks.Task<bool> CheckForDuplicateUserGrpMapAsync(string U_Id, string U_Id_Mapped);
        
        /// <summary>
        /// Takes U_Id and U_Id_Mapped, the same pair CheckForDuplicateUserGrpMap checks.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertMappingResponse")]
        bool InsertMapping(string U_Id, string U_Id_Mapped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertMappingResponse")]
        System.Threading.Tasks.Task<bool> InsertMappingAsync(string U_Id, string U_Id_Mapped);
        
        /// <summary>
        /// Takes a single id string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteMappingResponse")]
        bool DeleteMapping(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteMapping", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteMappingResponse")]
        System.Threading.Tasks.Task<bool> DeleteMappingAsync(string id);
        
        /// <summary>
        /// Sends AccessType rows with the login; VerifyAccessTypeSetup_Checker identifies the item
        /// by an int CheckerId instead.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetupResponse")]
        bool VerifyAccessTypeSetup(AccessType[] I_FillStruQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetupResponse")]
        System.Threading.Tasks.Task<bool> VerifyAccessTypeSetupAsync(AccessType[] I_FillStruQueue, string Login);
        
        /// <summary>
        /// Takes an int CheckerId and a userId string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup_CheckerResponse")]
        bool VerifyAccessTypeSetup_Checker(int CheckerId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifyAccessTypeSetup_CheckerResponse")]
        System.Threading.Tasks.Task<bool> VerifyAccessTypeSetup_CheckerAsync(int CheckerId, string userId);
        
        /// <summary>
        /// Takes the checker id as a string, unlike the int in VerifyAccessTypeSetup_Checker.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectAccessTypeSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectAccessTypeSetupResponse")]
        bool RejectAccessTypeSetup(string CheckerID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectAccessTypeSetup", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectAccessTypeSetupResponse")]
        System.Threading.Tasks.Task<bool> RejectAccessTypeSetupAsync(string CheckerID, string Login);
        
        /// <summary>
        /// Returns the same RequestedBy type as GetRequestedBy for a string checker id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAccessTypeSetupRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAccessTypeSetupRequestedByResponse")]
        RequestedBy[] GetAccessTypeSetupRequestedBy(string checkerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetAccessTypeSetupRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetAccessTypeSetupRequestedByResponse")]
        System.Threading.Tasks.Task<RequestedBy[]> GetAccessTypeSetupRequestedByAsync(string checkerid);
        
        /// <summary>
        /// Sends rows of the FirstAccessControl type, not SecondAccessControl, with a DeleteFlag
        /// and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControlResponse")]
        bool VerifySecondAccessControl(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControlResponse")]
        System.Threading.Tasks.Task<bool> VerifySecondAccessControlAsync(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login);
        
        /// <summary>
        /// Identifies the item by an int CheckerID with DeleteFlag and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl_CheckerResponse")]
        bool VerifySecondAccessControl_Checker(int CheckerID, bool DeleteFlag, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl_Checker", ReplyAction="http://tempuri.org/ISetupWorkflow/VerifySecondAccessControl_CheckerResponse")]
        System.Threading.Tasks.Task<bool> VerifySecondAccessControl_CheckerAsync(int CheckerID, bool DeleteFlag, string Login);
        
        /// <summary>
        /// Takes a string CheckerID, a DeleteFlag, a FAC_ID string and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectSecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectSecondAccessControlResponse")]
        bool RejectSecondAccessControl(string CheckerID, bool DeleteFlag, string FAC_ID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RejectSecondAccessControl", ReplyAction="http://tempuri.org/ISetupWorkflow/RejectSecondAccessControlResponse")]
        System.Threading.Tasks.Task<bool> RejectSecondAccessControlAsync(string CheckerID, bool DeleteFlag, string FAC_ID, string Login);
        
        /// <summary>
        /// Returns RequestedBy for a string checker id, like GetAccessTypeSetupRequestedBy.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetSecondAccessControlRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetSecondAccessControlRequestedByResponse")]
        RequestedBy[] GetSecondAccessControlRequestedBy(string checkerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GetSecondAccessControlRequestedBy", ReplyAction="http://tempuri.org/ISetupWorkflow/GetSecondAccessControlRequestedByResponse")]
        System.Threading.Tasks.Task<RequestedBy[]> GetSecondAccessControlRequestedByAsync(string checkerid);
        
        /// <summary>
        /// Sends an InsertRightClick array with no login argument; the parameter is named
        /// QueueInput.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertRightClickLabel", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertRightClickLabelResponse")]
        bool InsertRightClickLabel(InsertRightClick[] QueueInput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertRightClickLabel", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertRightClickLabelResponse")]
        System.Threading.Tasks.Task<bool> InsertRightClickLabelAsync(InsertRightClick[] QueueInput);
        
        /// <summary>
        /// Takes a queue id and a label name, both strings, and returns RightClickLabel elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/LoadRightClickLabelDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/LoadRightClickLabelDetailsResponse")]
        RightClickLabel[] LoadRightClickLabelDetails(string QM_ID, string StrRCLName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/LoadRightClickLabelDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/LoadRightClickLabelDetailsResponse")]
        System.Threading.Tasks.Task<RightClickLabel[]> LoadRightClickLabelDetailsAsync(string QM_ID, string StrRCLName);
        
        /// <summary>
        /// Takes two id strings and a chkONGrp bool, like the other duplicate checks.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicateQueueAction", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateQueueActionResponse")]
        bool CheckDuplicateQueueAction(string I_QBID, string I_RCAID, bool chkONGrp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicateQueueAction", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateQueueActionResponse")]
        System.Threading.Tasks.Task<bool> CheckDuplicateQueueActionAsync(string I_QBID, string I_RCAID, bool chkONGrp);
        
        /// <summary>
        /// The parameter name starts with an underscore; that is still a valid XML element name, so
        /// _QAID is sent as it stands.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRightClickLabel", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRightClickLabelResponse")]
        bool DeleteRightClickLabel(string _QAID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRightClickLabel", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRightClickLabelResponse")]
        System.Threading.Tasks.Task<bool> DeleteRightClickLabelAsync(string _QAID);
        
        /// <summary>
        /// Takes a product name string and returns ProductDetail elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductNameResponse")]
        ProductDetail[] FillProductName(string I_ProdNm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductNameResponse")]
        System.Threading.Tasks.Task<ProductDetail[]> FillProductNameAsync(string I_ProdNm);
        
        /// <summary>
        /// Takes one string, _QA_ID, spelled differently from the _QAID of DeleteRightClickLabel.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRCA", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRCAResponse")]
        bool DeleteRCA(string _QA_ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteRCA", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteRCAResponse")]
        System.Threading.Tasks.Task<bool> DeleteRCAAsync(string _QA_ID);
        
        /// <summary>
        /// Returns Queue_Button_Detail, the same type InsertUpdateButtonDetails accepts, so rows
        /// can be read, edited and sent back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ButtonDetailsResponse")]
        Queue_Button_Detail[] ButtonDetails(string QM_ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ButtonDetailsResponse")]
        System.Threading.Tasks.Task<Queue_Button_Detail[]> ButtonDetailsAsync(string QM_ID);
        
        /// <summary>
        /// One operation both inserts and updates, using the Queue_Button_Detail array returned by
        /// ButtonDetails; no login is sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertUpdateButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertUpdateButtonDetailsResponse")]
        bool InsertUpdateButtonDetails(Queue_Button_Detail[] input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertUpdateButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertUpdateButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> InsertUpdateButtonDetailsAsync(Queue_Button_Detail[] input);
        
        /// <summary>
        /// Takes two id strings and answers with a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicateButton", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateButtonResponse")]
        bool CheckDuplicateButton(string I_QBID, string I_QBQMID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicateButton", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateButtonResponse")]
        System.Threading.Tasks.Task<bool> CheckDuplicateButtonAsync(string I_QBID, string I_QBQMID);
        
        /// <summary>
        /// Takes a single id string, _QBID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonDetailsResponse")]
        bool DeleteButtonDetails(string _QBID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> DeleteButtonDetailsAsync(string _QBID);
        
        /// <summary>
        /// Returns ButtonDetail, the type SaveButtonDetails accepts, and takes the same flag_sqfq
        /// bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ButtonDetailsCaption", ReplyAction="http://tempuri.org/ISetupWorkflow/ButtonDetailsCaptionResponse")]
        ButtonDetail[] ButtonDetailsCaption(string QM_ID, bool flag_sqfq, string StrRCLName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ButtonDetailsCaption", ReplyAction="http://tempuri.org/ISetupWorkflow/ButtonDetailsCaptionResponse")]
        System.Threading.Tasks.Task<ButtonDetail[]> ButtonDetailsCaptionAsync(string QM_ID, bool flag_sqfq, string StrRCLName);
        
        /// <summary>
        /// Despite its name, it returns a bool, not a number, and takes no arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GET_Count", ReplyAction="http://tempuri.org/ISetupWorkflow/GET_CountResponse")]
        bool GET_Count();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/GET_Count", ReplyAction="http://tempuri.org/ISetupWorkflow/GET_CountResponse")]
        System.Threading.Tasks.Task<bool> GET_CountAsync();
        
        /// <summary>
        /// Sends ButtonDetail rows with the flag_sqfq bool and login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsResponse")]
        bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveButtonDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveButtonDetailsResponse")]
        System.Threading.Tasks.Task<bool> SaveButtonDetailsAsync(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login);
        
        /// <summary>
        /// Sends the same AddQueueInput array type that InsertQueue takes, plus the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteQueueResponse")]
        bool DeleteQueue(AddQueueInput[] I_FillStruAddQueue, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteQueueResponse")]
        System.Threading.Tasks.Task<bool> DeleteQueueAsync(AddQueueInput[] I_FillStruAddQueue, string Login);
        
        /// <summary>
        /// All four arguments are strings, even those whose names begin with int, so numbers travel
        /// as text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExistingQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExistingQueueResponse")]
        QueueDetails[] FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillExistingQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/FillExistingQueueResponse")]
        System.Threading.Tasks.Task<QueueDetails[]> FillExistingQueueAsync(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm);
        
        /// <summary>
        /// Takes a long entity id and a scheme name string and returns SchemeDetail elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductCode", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductCodeResponse")]
        SchemeDetail[] FillProductCode(long EntityID, string I_SchemeNM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductCode", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductCodeResponse")]
        System.Threading.Tasks.Task<SchemeDetail[]> FillProductCodeAsync(long EntityID, string I_SchemeNM);
        
        /// <summary>
        /// Returns a single string for the product name and scheme name; the layout of that string
        /// is set by the service, not by this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductIDSchemeID", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductIDSchemeIDResponse")]
        string FillProductIDSchemeID(string strProdName, string strSchemeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillProductIDSchemeID", ReplyAction="http://tempuri.org/ISetupWorkflow/FillProductIDSchemeIDResponse")]
        System.Threading.Tasks.Task<string> FillProductIDSchemeIDAsync(string strProdName, string strSchemeName);
        
        /// <summary>
        /// Takes one string and returns one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillSuccessQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillSuccessQueueNameResponse")]
        string FillSuccessQueueName(string strSuccessQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillSuccessQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillSuccessQueueNameResponse")]
        System.Threading.Tasks.Task<string> FillSuccessQueueNameAsync(string strSuccessQueue);
        
        /// <summary>
        /// Mirrors FillSuccessQueueName with its own Action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillFailQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillFailQueueNameResponse")]
        string FillFailQueueName(string strfailQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillFailQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/FillFailQueueNameResponse")]
        System.Threading.Tasks.Task<string> FillFailQueueNameAsync(string strfailQueue);
        
        /// <summary>
        /// intProdCode is an int here, while FillExistingQueue takes a string of the same name, so
        /// the caller converts accordingly.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillGLAccountNo", ReplyAction="http://tempuri.org/ISetupWorkflow/FillGLAccountNoResponse")]
        GL_Account_MasterDetail[] FillGLAccountNo(int intProdCode, long EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillGLAccountNo", ReplyAction="http://tempuri.org/ISetupWorkflow/FillGLAccountNoResponse")]
        System.Threading.Tasks.Task<GL_Account_MasterDetail[]> FillGLAccountNoAsync(int intProdCode, long EntityID);
        
        /// <summary>
        /// Sends AddQueueInput rows with int scheme, product and workflow type ids and the login;
        /// InsertQueue_Checker adds colour codes and a mode.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertQueueResponse")]
        bool InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertQueueResponse")]
        System.Threading.Tasks.Task<bool> InsertQueueAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        
        /// <summary>
        /// Six strings, including success and fail queue values; since all are strings, the
        /// compiler does not catch a misordered call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillQueueDesigner", ReplyAction="http://tempuri.org/ISetupWorkflow/FillQueueDesignerResponse")]
        QueueDetails[] FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/FillQueueDesigner", ReplyAction="http://tempuri.org/ISetupWorkflow/FillQueueDesignerResponse")]
        System.Threading.Tasks.Task<QueueDetails[]> FillQueueDesignerAsync(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName);
        
        /// <summary>
        /// Same signature as SaveQueueName_Checker; intWFTypeId is the only int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQueueNameResponse")]
        bool SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQueueNameResponse")]
        System.Threading.Tasks.Task<bool> SaveQueueNameAsync(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        
        /// <summary>
        /// Takes a name string, an int queue id and an Export bool; UserGroupDetailsForExport
        /// returns the same type but takes the queue id as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/QueueUserGroupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/QueueUserGroupDetailsResponse")]
        QueueUserGrp[] QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/QueueUserGroupDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/QueueUserGroupDetailsResponse")]
        System.Threading.Tasks.Task<QueueUserGrp[]> QueueUserGroupDetailsAsync(string I_strUserName, int Int_QueueID, bool Export);
        
        /// <summary>
        /// Sends a QUsrGrpInput array with the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQUserGroupResponse")]
        bool SaveQUserGroup(QUsrGrpInput[] Qusergrp, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveQUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveQUserGroupResponse")]
        System.Threading.Tasks.Task<bool> SaveQUserGroupAsync(QUsrGrpInput[] Qusergrp, string Login);
        
        /// <summary>
        /// Sends a Queue_Change_Status array with the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveAllowedQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveAllowedQueueResponse")]
        bool SaveAllowedQueue(Queue_Change_Status[] input, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/SaveAllowedQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/SaveAllowedQueueResponse")]
        System.Threading.Tasks.Task<bool> SaveAllowedQueueAsync(Queue_Change_Status[] input, string Login);
        
        /// <summary>
        /// Takes two id strings, a chkONGrp bool and an I_forAllowedQueue string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicate", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateResponse")]
        bool CheckDuplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckDuplicate", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckDuplicateResponse")]
        System.Threading.Tasks.Task<bool> CheckDuplicateAsync(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue);
        
        /// <summary>
        /// Login comes first here, unlike most operations where it is last; because all four
        /// arguments are strings, a call that puts the login at the end compiles silently and sends
        /// the wrong values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteUncheckedQUserGrp", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteUncheckedQUserGrpResponse")]
        bool DeleteUncheckedQUserGrp(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteUncheckedQUserGrp", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteUncheckedQUserGrpResponse")]
        System.Threading.Tasks.Task<bool> DeleteUncheckedQUserGrpAsync(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue);
        
        /// <summary>
        /// Seven strings carrying both the current and the new queue name; CheckQueueName takes the
        /// same current name, product, scheme and workflow type arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateEditedQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateEditedQueueNameResponse")]
        bool UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateEditedQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateEditedQueueNameResponse")]
        System.Threading.Tasks.Task<bool> UpdateEditedQueueNameAsync(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login);
        
        /// <summary>
        /// Takes the current name with product, scheme and workflow type ids; as a separate
        /// request, its answer may change before UpdateEditedQueueName runs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckQueueNameResponse")]
        bool CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckQueueName", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckQueueNameResponse")]
        System.Threading.Tasks.Task<bool> CheckQueueNameAsync(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId);
        
        /// <summary>
        /// Returns a string rather than a bool, while UpdateFromExcelQueue returns a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertFromExcelQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertFromExcelQueueResponse")]
        string InsertFromExcelQueue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/InsertFromExcelQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/InsertFromExcelQueueResponse")]
        System.Threading.Tasks.Task<string> InsertFromExcelQueueAsync(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId);
        
        /// <summary>
        /// Eleven arguments in one call, with I_Mode last; apart from the ImportFromExcel array and
        /// the int workflow type id, all are strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateFromExcelQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateFromExcelQueueResponse")]
        bool UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UpdateFromExcelQueue", ReplyAction="http://tempuri.org/ISetupWorkflow/UpdateFromExcelQueueResponse")]
        System.Threading.Tasks.Task<bool> UpdateFromExcelQueueAsync(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode);
        
        /// <summary>
        /// Takes the queue id as a string yet returns the same QueueUserGrp type as
        /// QueueUserGroupDetails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UserGroupDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/UserGroupDetailsForExportResponse")]
        QueueUserGrp[] UserGroupDetailsForExport(string Int_QueueID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/UserGroupDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/UserGroupDetailsForExportResponse")]
        System.Threading.Tasks.Task<QueueUserGrp[]> UserGroupDetailsForExportAsync(string Int_QueueID);
        
        /// <summary>
        /// Takes a queue id string and returns QueueActionRC elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RightClicklabelDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/RightClicklabelDetailsForExportResponse")]
        QueueActionRC[] RightClicklabelDetailsForExport(string QueueID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/RightClicklabelDetailsForExport", ReplyAction="http://tempuri.org/ISetupWorkflow/RightClicklabelDetailsForExportResponse")]
        System.Threading.Tasks.Task<QueueActionRC[]> RightClicklabelDetailsForExportAsync(string QueueID);
        
        /// <summary>
        /// Takes a user group name string and answers with a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ChkUserGroupExist", ReplyAction="http://tempuri.org/ISetupWorkflow/ChkUserGroupExistResponse")]
        bool ChkUserGroupExist(string StrUserNM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ChkUserGroupExist", ReplyAction="http://tempuri.org/ISetupWorkflow/ChkUserGroupExistResponse")]
        System.Threading.Tasks.Task<bool> ChkUserGroupExistAsync(string StrUserNM);
        
        /// <summary>
        /// Returns RCADetails rows rather than a bool, so the caller reads the result from the
        /// array, which may be empty.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ChkRCALabelExist", ReplyAction="http://tempuri.org/ISetupWorkflow/ChkRCALabelExistResponse")]
        RCADetails[] ChkRCALabelExist(string StrRCALabel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ChkRCALabelExist", ReplyAction="http://tempuri.org/ISetupWorkflow/ChkRCALabelExistResponse")]
        System.Threading.Tasks.Task<RCADetails[]> ChkRCALabelExistAsync(string StrRCALabel);
        
        /// <summary>
        /// Five strings in, one string out.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/NextStepQID", ReplyAction="http://tempuri.org/ISetupWorkflow/NextStepQIDResponse")]
        string NextStepQID(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/NextStepQID", ReplyAction="http://tempuri.org/ISetupWorkflow/NextStepQIDResponse")]
        System.Threading.Tasks.Task<string> NextStepQIDAsync(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM);
        
        /// <summary>
        /// Takes the new queue id, a user group string and the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportQUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportQUserGroupResponse")]
        bool ImportQUserGroup(string I_NewQ_ID, string StrUserGrp, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportQUserGroup", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportQUserGroupResponse")]
        System.Threading.Tasks.Task<bool> ImportQUserGroupAsync(string I_NewQ_ID, string StrUserGrp, string Login);
        
        /// <summary>
        /// Five strings, with the mode last as I_MODE; no login is passed.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportButtonsDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportButtonsDetailsResponse")]
        bool ImportButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportButtonsDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportButtonsDetailsResponse")]
        System.Threading.Tasks.Task<bool> ImportButtonsDetailsAsync(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE);
        
        /// <summary>
        /// IntRCA_Id is the only int; the display sequence is passed as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportRCLDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportRCLDetailsResponse")]
        bool ImportRCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportRCLDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportRCLDetailsResponse")]
        System.Threading.Tasks.Task<bool> ImportRCLDetailsAsync(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login);
        
        /// <summary>
        /// The IUFlag string is last and the login fourth; all five arguments are strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportAllowedQDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportAllowedQDetailsResponse")]
        bool ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/ImportAllowedQDetails", ReplyAction="http://tempuri.org/ISetupWorkflow/ImportAllowedQDetailsResponse")]
        System.Threading.Tasks.Task<bool> ImportAllowedQDetailsAsync(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag);
        
        /// <summary>
        /// Takes a queue id string and the login.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteExstingData", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteExstingDataResponse")]
        bool DeleteExstingData(string I_Q_ID, string Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/DeleteExstingData", ReplyAction="http://tempuri.org/ISetupWorkflow/DeleteExstingDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteExstingDataAsync(string I_Q_ID, string Login);
        
        /// <summary>
        /// Four strings, with the status value last; the contract does not fix which status values
        /// are accepted.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckQMStatus", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckQMStatusResponse")]
        bool CheckQMStatus(string intProdCode, string intProdName, string intWFTypeID, string strStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISetupWorkflow/CheckQMStatus", ReplyAction="http://tempuri.org/ISetupWorkflow/CheckQMStatusResponse")]
        System.Threading.Tasks.Task<bool> CheckQMStatusAsync(string intProdCode, string intProdName, string intWFTypeID, string strStatus);
    }
}
