namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueDetails_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class QueueDetails_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Accept_Document_ChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Auto_Docgen_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_BACK_Button_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Back_Button_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Back_Fail_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Back_QueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Back_Success_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_Checker_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Default_Queue_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_DeletedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_DisplayOnDashboardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Failure_Link_LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Next_Button_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_PermissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_ProcessQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Process_Button_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Queue_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Read_Only_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_RejectedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_SPDataBase_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Screen_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Select_Multiple_TokensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Success_Link_LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_VerifiedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_Workflow_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Qm_AutoProcessYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Qm_GL_Account_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Qm_success_queueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Queue_ColourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Queue_ForecolorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Time_MinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string qm_fail_queueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string qm_pendingYNField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Accept_Document_Changes {
            get {
                return this.QM_Accept_Document_ChangesField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Accept_Document_ChangesField, value) != true)) {
                    this.QM_Accept_Document_ChangesField = value;
                    this.RaisePropertyChanged("QM_Accept_Document_Changes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Action {
            get {
                return this.QM_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_ActionField, value) != true)) {
                    this.QM_ActionField = value;
                    this.RaisePropertyChanged("QM_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Auto_Docgen_YN {
            get {
                return this.QM_Auto_Docgen_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Auto_Docgen_YNField, value) != true)) {
                    this.QM_Auto_Docgen_YNField = value;
                    this.RaisePropertyChanged("QM_Auto_Docgen_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_BACK_Button_Caption {
            get {
                return this.QM_BACK_Button_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_BACK_Button_CaptionField, value) != true)) {
                    this.QM_BACK_Button_CaptionField = value;
                    this.RaisePropertyChanged("QM_BACK_Button_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Back_Button_Enabled_YN {
            get {
                return this.QM_Back_Button_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Back_Button_Enabled_YNField, value) != true)) {
                    this.QM_Back_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_Back_Button_Enabled_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Back_Fail_Queue {
            get {
                return this.QM_Back_Fail_QueueField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Back_Fail_QueueField, value) != true)) {
                    this.QM_Back_Fail_QueueField = value;
                    this.RaisePropertyChanged("QM_Back_Fail_Queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Back_Query {
            get {
                return this.QM_Back_QueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Back_QueryField, value) != true)) {
                    this.QM_Back_QueryField = value;
                    this.RaisePropertyChanged("QM_Back_Query");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Back_Success_Queue {
            get {
                return this.QM_Back_Success_QueueField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Back_Success_QueueField, value) != true)) {
                    this.QM_Back_Success_QueueField = value;
                    this.RaisePropertyChanged("QM_Back_Success_Queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QM_Checker_ID {
            get {
                return this.QM_Checker_IDField;
            }
            set {
                if ((this.QM_Checker_IDField.Equals(value) != true)) {
                    this.QM_Checker_IDField = value;
                    this.RaisePropertyChanged("QM_Checker_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Default_Queue_Type {
            get {
                return this.QM_Default_Queue_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Default_Queue_TypeField, value) != true)) {
                    this.QM_Default_Queue_TypeField = value;
                    this.RaisePropertyChanged("QM_Default_Queue_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_DeletedYN {
            get {
                return this.QM_DeletedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_DeletedYNField, value) != true)) {
                    this.QM_DeletedYNField = value;
                    this.RaisePropertyChanged("QM_DeletedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Deleted_At {
            get {
                return this.QM_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Deleted_AtField, value) != true)) {
                    this.QM_Deleted_AtField = value;
                    this.RaisePropertyChanged("QM_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Deleted_By {
            get {
                return this.QM_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Deleted_ByField, value) != true)) {
                    this.QM_Deleted_ByField = value;
                    this.RaisePropertyChanged("QM_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_DisplayOnDashboard {
            get {
                return this.QM_DisplayOnDashboardField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_DisplayOnDashboardField, value) != true)) {
                    this.QM_DisplayOnDashboardField = value;
                    this.RaisePropertyChanged("QM_DisplayOnDashboard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Failure_Link_Label {
            get {
                return this.QM_Failure_Link_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Failure_Link_LabelField, value) != true)) {
                    this.QM_Failure_Link_LabelField = value;
                    this.RaisePropertyChanged("QM_Failure_Link_Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QM_ID {
            get {
                return this.QM_IDField;
            }
            set {
                if ((this.QM_IDField.Equals(value) != true)) {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name {
            get {
                return this.QM_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_NameField, value) != true)) {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Next_Button_Caption {
            get {
                return this.QM_Next_Button_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Next_Button_CaptionField, value) != true)) {
                    this.QM_Next_Button_CaptionField = value;
                    this.RaisePropertyChanged("QM_Next_Button_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Permission {
            get {
                return this.QM_PermissionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_PermissionField, value) != true)) {
                    this.QM_PermissionField = value;
                    this.RaisePropertyChanged("QM_Permission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Priority {
            get {
                return this.QM_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_PriorityField, value) != true)) {
                    this.QM_PriorityField = value;
                    this.RaisePropertyChanged("QM_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_ProcessQuery {
            get {
                return this.QM_ProcessQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_ProcessQueryField, value) != true)) {
                    this.QM_ProcessQueryField = value;
                    this.RaisePropertyChanged("QM_ProcessQuery");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Process_Button_Enabled_YN {
            get {
                return this.QM_Process_Button_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Process_Button_Enabled_YNField, value) != true)) {
                    this.QM_Process_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_Process_Button_Enabled_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Queue_Status {
            get {
                return this.QM_Queue_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Queue_StatusField, value) != true)) {
                    this.QM_Queue_StatusField = value;
                    this.RaisePropertyChanged("QM_Queue_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Read_Only_YN {
            get {
                return this.QM_Read_Only_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Read_Only_YNField, value) != true)) {
                    this.QM_Read_Only_YNField = value;
                    this.RaisePropertyChanged("QM_Read_Only_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_RejectedYN {
            get {
                return this.QM_RejectedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_RejectedYNField, value) != true)) {
                    this.QM_RejectedYNField = value;
                    this.RaisePropertyChanged("QM_RejectedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Rejected_At {
            get {
                return this.QM_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Rejected_AtField, value) != true)) {
                    this.QM_Rejected_AtField = value;
                    this.RaisePropertyChanged("QM_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Rejected_By {
            get {
                return this.QM_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Rejected_ByField, value) != true)) {
                    this.QM_Rejected_ByField = value;
                    this.RaisePropertyChanged("QM_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Requested_By {
            get {
                return this.QM_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Requested_ByField, value) != true)) {
                    this.QM_Requested_ByField = value;
                    this.RaisePropertyChanged("QM_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_SPDataBase_Name {
            get {
                return this.QM_SPDataBase_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_SPDataBase_NameField, value) != true)) {
                    this.QM_SPDataBase_NameField = value;
                    this.RaisePropertyChanged("QM_SPDataBase_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Screen_Caption {
            get {
                return this.QM_Screen_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Screen_CaptionField, value) != true)) {
                    this.QM_Screen_CaptionField = value;
                    this.RaisePropertyChanged("QM_Screen_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Select_Multiple_Tokens {
            get {
                return this.QM_Select_Multiple_TokensField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Select_Multiple_TokensField, value) != true)) {
                    this.QM_Select_Multiple_TokensField = value;
                    this.RaisePropertyChanged("QM_Select_Multiple_Tokens");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Success_Link_Label {
            get {
                return this.QM_Success_Link_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Success_Link_LabelField, value) != true)) {
                    this.QM_Success_Link_LabelField = value;
                    this.RaisePropertyChanged("QM_Success_Link_Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Updated_At {
            get {
                return this.QM_Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Updated_AtField, value) != true)) {
                    this.QM_Updated_AtField = value;
                    this.RaisePropertyChanged("QM_Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Updated_By {
            get {
                return this.QM_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Updated_ByField, value) != true)) {
                    this.QM_Updated_ByField = value;
                    this.RaisePropertyChanged("QM_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_VerifiedYN {
            get {
                return this.QM_VerifiedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_VerifiedYNField, value) != true)) {
                    this.QM_VerifiedYNField = value;
                    this.RaisePropertyChanged("QM_VerifiedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Verified_At {
            get {
                return this.QM_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Verified_AtField, value) != true)) {
                    this.QM_Verified_AtField = value;
                    this.RaisePropertyChanged("QM_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Verified_By {
            get {
                return this.QM_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Verified_ByField, value) != true)) {
                    this.QM_Verified_ByField = value;
                    this.RaisePropertyChanged("QM_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QM_Workflow_Type_ID {
            get {
                return this.QM_Workflow_Type_IDField;
            }
            set {
                if ((this.QM_Workflow_Type_IDField.Equals(value) != true)) {
                    this.QM_Workflow_Type_IDField = value;
                    this.RaisePropertyChanged("QM_Workflow_Type_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qm_AutoProcessYN {
            get {
                return this.Qm_AutoProcessYNField;
            }
            set {
                if ((object.ReferenceEquals(this.Qm_AutoProcessYNField, value) != true)) {
                    this.Qm_AutoProcessYNField = value;
                    this.RaisePropertyChanged("Qm_AutoProcessYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qm_GL_Account_No {
            get {
                return this.Qm_GL_Account_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Qm_GL_Account_NoField, value) != true)) {
                    this.Qm_GL_Account_NoField = value;
                    this.RaisePropertyChanged("Qm_GL_Account_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qm_success_queue {
            get {
                return this.Qm_success_queueField;
            }
            set {
                if ((object.ReferenceEquals(this.Qm_success_queueField, value) != true)) {
                    this.Qm_success_queueField = value;
                    this.RaisePropertyChanged("Qm_success_queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Queue_Colour {
            get {
                return this.Queue_ColourField;
            }
            set {
                if ((this.Queue_ColourField.Equals(value) != true)) {
                    this.Queue_ColourField = value;
                    this.RaisePropertyChanged("Queue_Colour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Queue_Forecolor {
            get {
                return this.Queue_ForecolorField;
            }
            set {
                if ((this.Queue_ForecolorField.Equals(value) != true)) {
                    this.Queue_ForecolorField = value;
                    this.RaisePropertyChanged("Queue_Forecolor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Time_Min {
            get {
                return this.Time_MinField;
            }
            set {
                if ((object.ReferenceEquals(this.Time_MinField, value) != true)) {
                    this.Time_MinField = value;
                    this.RaisePropertyChanged("Time_Min");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Code {
            get {
                return this.WTM_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_CodeField, value) != true)) {
                    this.WTM_CodeField = value;
                    this.RaisePropertyChanged("WTM_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string qm_fail_queue {
            get {
                return this.qm_fail_queueField;
            }
            set {
                if ((object.ReferenceEquals(this.qm_fail_queueField, value) != true)) {
                    this.qm_fail_queueField = value;
                    this.RaisePropertyChanged("qm_fail_queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string qm_pendingYN {
            get {
                return this.qm_pendingYNField;
            }
            set {
                if ((object.ReferenceEquals(this.qm_pendingYNField, value) != true)) {
                    this.qm_pendingYNField = value;
                    this.RaisePropertyChanged("qm_pendingYN");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
