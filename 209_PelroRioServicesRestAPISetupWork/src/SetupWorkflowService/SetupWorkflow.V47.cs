namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportFromExcel", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class ImportFromExcel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Accept_Document_ChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auto_DocgenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auto_ProcessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Back_Button_EnableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Back_Button_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Back_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Failure_Link_LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Initial_Queue_EventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Process_Button_EnableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Process_Button_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Process_Condition_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Queue_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Read_Only_AccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Right_Click_ActionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Screen_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Select_Multiple_TokensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Success_Link_LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Workflow_TypeField;
        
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
        public string Accept_Document_Changes {
            get {
                return this.Accept_Document_ChangesField;
            }
            set {
                if ((object.ReferenceEquals(this.Accept_Document_ChangesField, value) != true)) {
                    this.Accept_Document_ChangesField = value;
                    this.RaisePropertyChanged("Accept_Document_Changes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Auto_Docgen {
            get {
                return this.Auto_DocgenField;
            }
            set {
                if ((object.ReferenceEquals(this.Auto_DocgenField, value) != true)) {
                    this.Auto_DocgenField = value;
                    this.RaisePropertyChanged("Auto_Docgen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Auto_Process {
            get {
                return this.Auto_ProcessField;
            }
            set {
                if ((object.ReferenceEquals(this.Auto_ProcessField, value) != true)) {
                    this.Auto_ProcessField = value;
                    this.RaisePropertyChanged("Auto_Process");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Back_Button_Enable {
            get {
                return this.Back_Button_EnableField;
            }
            set {
                if ((object.ReferenceEquals(this.Back_Button_EnableField, value) != true)) {
                    this.Back_Button_EnableField = value;
                    this.RaisePropertyChanged("Back_Button_Enable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Back_Button_Title {
            get {
                return this.Back_Button_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.Back_Button_TitleField, value) != true)) {
                    this.Back_Button_TitleField = value;
                    this.RaisePropertyChanged("Back_Button_Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Back_SP_Name {
            get {
                return this.Back_SP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Back_SP_NameField, value) != true)) {
                    this.Back_SP_NameField = value;
                    this.RaisePropertyChanged("Back_SP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Failure_Link_Label {
            get {
                return this.Failure_Link_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Failure_Link_LabelField, value) != true)) {
                    this.Failure_Link_LabelField = value;
                    this.RaisePropertyChanged("Failure_Link_Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Initial_Queue_Event {
            get {
                return this.Initial_Queue_EventField;
            }
            set {
                if ((object.ReferenceEquals(this.Initial_Queue_EventField, value) != true)) {
                    this.Initial_Queue_EventField = value;
                    this.RaisePropertyChanged("Initial_Queue_Event");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process_Button_Enable {
            get {
                return this.Process_Button_EnableField;
            }
            set {
                if ((object.ReferenceEquals(this.Process_Button_EnableField, value) != true)) {
                    this.Process_Button_EnableField = value;
                    this.RaisePropertyChanged("Process_Button_Enable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process_Button_Title {
            get {
                return this.Process_Button_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.Process_Button_TitleField, value) != true)) {
                    this.Process_Button_TitleField = value;
                    this.RaisePropertyChanged("Process_Button_Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process_Condition_SP_Name {
            get {
                return this.Process_Condition_SP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Process_Condition_SP_NameField, value) != true)) {
                    this.Process_Condition_SP_NameField = value;
                    this.RaisePropertyChanged("Process_Condition_SP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Queue_Name {
            get {
                return this.Queue_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Queue_NameField, value) != true)) {
                    this.Queue_NameField = value;
                    this.RaisePropertyChanged("Queue_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Queue_Type {
            get {
                return this.Queue_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Queue_TypeField, value) != true)) {
                    this.Queue_TypeField = value;
                    this.RaisePropertyChanged("Queue_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Read_Only_Access {
            get {
                return this.Read_Only_AccessField;
            }
            set {
                if ((object.ReferenceEquals(this.Read_Only_AccessField, value) != true)) {
                    this.Read_Only_AccessField = value;
                    this.RaisePropertyChanged("Read_Only_Access");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Right_Click_Actions {
            get {
                return this.Right_Click_ActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.Right_Click_ActionsField, value) != true)) {
                    this.Right_Click_ActionsField = value;
                    this.RaisePropertyChanged("Right_Click_Actions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Screen_Caption {
            get {
                return this.Screen_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.Screen_CaptionField, value) != true)) {
                    this.Screen_CaptionField = value;
                    this.RaisePropertyChanged("Screen_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Select_Multiple_Tokens {
            get {
                return this.Select_Multiple_TokensField;
            }
            set {
                if ((object.ReferenceEquals(this.Select_Multiple_TokensField, value) != true)) {
                    this.Select_Multiple_TokensField = value;
                    this.RaisePropertyChanged("Select_Multiple_Tokens");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Success_Link_Label {
            get {
                return this.Success_Link_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Success_Link_LabelField, value) != true)) {
                    this.Success_Link_LabelField = value;
                    this.RaisePropertyChanged("Success_Link_Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Updated_At {
            get {
                return this.Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Updated_AtField, value) != true)) {
                    this.Updated_AtField = value;
                    this.RaisePropertyChanged("Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Updated_By {
            get {
                return this.Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Updated_ByField, value) != true)) {
                    this.Updated_ByField = value;
                    this.RaisePropertyChanged("Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Workflow_Type {
            get {
                return this.Workflow_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Workflow_TypeField, value) != true)) {
                    this.Workflow_TypeField = value;
                    this.RaisePropertyChanged("Workflow_Type");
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

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueActionRC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow" +
        "")]
    [System.SerializableAttribute()]
    public partial class QueueActionRC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_Display_SequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_RCA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueueNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RCA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowTypeTitleField;
        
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
        public long QA_Display_Sequence {
            get {
                return this.QA_Display_SequenceField;
            }
            set {
                if ((this.QA_Display_SequenceField.Equals(value) != true)) {
                    this.QA_Display_SequenceField = value;
                    this.RaisePropertyChanged("QA_Display_Sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_ID {
            get {
                return this.QA_IDField;
            }
            set {
                if ((this.QA_IDField.Equals(value) != true)) {
                    this.QA_IDField = value;
                    this.RaisePropertyChanged("QA_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_QM_ID {
            get {
                return this.QA_QM_IDField;
            }
            set {
                if ((this.QA_QM_IDField.Equals(value) != true)) {
                    this.QA_QM_IDField = value;
                    this.RaisePropertyChanged("QA_QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_RCA_ID {
            get {
                return this.QA_RCA_IDField;
            }
            set {
                if ((this.QA_RCA_IDField.Equals(value) != true)) {
                    this.QA_RCA_IDField = value;
                    this.RaisePropertyChanged("QA_RCA_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueName {
            get {
                return this.QueueNameField;
            }
            set {
                if ((object.ReferenceEquals(this.QueueNameField, value) != true)) {
                    this.QueueNameField = value;
                    this.RaisePropertyChanged("QueueName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RCA_ID {
            get {
                return this.RCA_IDField;
            }
            set {
                if ((this.RCA_IDField.Equals(value) != true)) {
                    this.RCA_IDField = value;
                    this.RaisePropertyChanged("RCA_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCA_Label {
            get {
                return this.RCA_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.RCA_LabelField, value) != true)) {
                    this.RCA_LabelField = value;
                    this.RaisePropertyChanged("RCA_Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkflowTypeTitle {
            get {
                return this.WorkflowTypeTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowTypeTitleField, value) != true)) {
                    this.WorkflowTypeTitleField = value;
                    this.RaisePropertyChanged("WorkflowTypeTitle");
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
