namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_WorkflowUsergroupMap", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_WorkflowUsergroupMap : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WorkflowIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsergrpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreatedAtField;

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
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int WorkflowID {
            get {
                return this.WorkflowIDField;
            }
            set {
                if ((this.WorkflowIDField.Equals(value) != true)) {
                    this.WorkflowIDField = value;
                    this.RaisePropertyChanged("WorkflowID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string WorkflowCode {
            get {
                return this.WorkflowCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowCodeField, value) != true)) {
                    this.WorkflowCodeField = value;
                    this.RaisePropertyChanged("WorkflowCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Usergrp {
            get {
                return this.UsergrpField;
            }
            set {
                if ((object.ReferenceEquals(this.UsergrpField, value) != true)) {
                    this.UsergrpField = value;
                    this.RaisePropertyChanged("Usergrp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIDField, value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.CreatedByField, value) != true)) {
                    this.CreatedByField = value;
                    this.RaisePropertyChanged("CreatedBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime CreatedAt {
            get {
                return this.CreatedAtField;
            }
            set {
                if ((this.CreatedAtField.Equals(value) != true)) {
                    this.CreatedAtField = value;
                    this.RaisePropertyChanged("CreatedAt");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_QueueUserGroup", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_QueueUserGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short QUG_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QUG_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QUG_Group_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QUG_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QUG_Created_AtField;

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
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public short QUG_ID {
            get {
                return this.QUG_IDField;
            }
            set {
                if ((this.QUG_IDField.Equals(value) != true)) {
                    this.QUG_IDField = value;
                    this.RaisePropertyChanged("QUG_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int QUG_Queue_ID {
            get {
                return this.QUG_Queue_IDField;
            }
            set {
                if ((this.QUG_Queue_IDField.Equals(value) != true)) {
                    this.QUG_Queue_IDField = value;
                    this.RaisePropertyChanged("QUG_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string QUG_Group_ID {
            get {
                return this.QUG_Group_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QUG_Group_IDField, value) != true)) {
                    this.QUG_Group_IDField = value;
                    this.RaisePropertyChanged("QUG_Group_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string QUG_Created_By {
            get {
                return this.QUG_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QUG_Created_ByField, value) != true)) {
                    this.QUG_Created_ByField = value;
                    this.RaisePropertyChanged("QUG_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime QUG_Created_At {
            get {
                return this.QUG_Created_AtField;
            }
            set {
                if ((this.QUG_Created_AtField.Equals(value) != true)) {
                    this.QUG_Created_AtField = value;
                    this.RaisePropertyChanged("QUG_Created_At");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUp_Report_Queue_Button_Mapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SetUp_Report_Queue_Button_Mapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short QBM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short QBM_Success_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short QBM_Fail_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_SPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QBM_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QBM_Modified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Modified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QBM_Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Updated_ByField;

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
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string WB_Caption {
            get {
                return this.WB_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_CaptionField, value) != true)) {
                    this.WB_CaptionField = value;
                    this.RaisePropertyChanged("WB_Caption");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public short QBM_ID {
            get {
                return this.QBM_IDField;
            }
            set {
                if ((this.QBM_IDField.Equals(value) != true)) {
                    this.QBM_IDField = value;
                    this.RaisePropertyChanged("QBM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string QBM_Enabled_YN {
            get {
                return this.QBM_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Enabled_YNField, value) != true)) {
                    this.QBM_Enabled_YNField = value;
                    this.RaisePropertyChanged("QBM_Enabled_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public short QBM_Success_Queue_ID {
            get {
                return this.QBM_Success_Queue_IDField;
            }
            set {
                if ((this.QBM_Success_Queue_IDField.Equals(value) != true)) {
                    this.QBM_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("QBM_Success_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public short QBM_Fail_Queue_ID {
            get {
                return this.QBM_Fail_Queue_IDField;
            }
            set {
                if ((this.QBM_Fail_Queue_IDField.Equals(value) != true)) {
                    this.QBM_Fail_Queue_IDField = value;
                    this.RaisePropertyChanged("QBM_Fail_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string QBM_SP {
            get {
                return this.QBM_SPField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_SPField, value) != true)) {
                    this.QBM_SPField = value;
                    this.RaisePropertyChanged("QBM_SP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string QBM_Text1 {
            get {
                return this.QBM_Text1Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text1Field, value) != true)) {
                    this.QBM_Text1Field = value;
                    this.RaisePropertyChanged("QBM_Text1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string QBM_Text2 {
            get {
                return this.QBM_Text2Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text2Field, value) != true)) {
                    this.QBM_Text2Field = value;
                    this.RaisePropertyChanged("QBM_Text2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string QBM_Text3 {
            get {
                return this.QBM_Text3Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text3Field, value) != true)) {
                    this.QBM_Text3Field = value;
                    this.RaisePropertyChanged("QBM_Text3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime QBM_Created_At {
            get {
                return this.QBM_Created_AtField;
            }
            set {
                if ((this.QBM_Created_AtField.Equals(value) != true)) {
                    this.QBM_Created_AtField = value;
                    this.RaisePropertyChanged("QBM_Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string QBM_Created_By {
            get {
                return this.QBM_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Created_ByField, value) != true)) {
                    this.QBM_Created_ByField = value;
                    this.RaisePropertyChanged("QBM_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime QBM_Modified_At {
            get {
                return this.QBM_Modified_AtField;
            }
            set {
                if ((this.QBM_Modified_AtField.Equals(value) != true)) {
                    this.QBM_Modified_AtField = value;
                    this.RaisePropertyChanged("QBM_Modified_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string QBM_Modified_By {
            get {
                return this.QBM_Modified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Modified_ByField, value) != true)) {
                    this.QBM_Modified_ByField = value;
                    this.RaisePropertyChanged("QBM_Modified_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.DateTime QBM_Updated_At {
            get {
                return this.QBM_Updated_AtField;
            }
            set {
                if ((this.QBM_Updated_AtField.Equals(value) != true)) {
                    this.QBM_Updated_AtField = value;
                    this.RaisePropertyChanged("QBM_Updated_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string QBM_Updated_By {
            get {
                return this.QBM_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Updated_ByField, value) != true)) {
                    this.QBM_Updated_ByField = value;
                    this.RaisePropertyChanged("QBM_Updated_By");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUp_Report_Queue_Background_Actions", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SetUp_Report_Queue_Background_Actions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Execution_constraintField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBA_Excecution_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QBA_Created_atField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Created_byField;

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
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string WB_Caption {
            get {
                return this.WB_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_CaptionField, value) != true)) {
                    this.WB_CaptionField = value;
                    this.RaisePropertyChanged("WB_Caption");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string QBA_ID {
            get {
                return this.QBA_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_IDField, value) != true)) {
                    this.QBA_IDField = value;
                    this.RaisePropertyChanged("QBA_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string QBA_Execution_constraint {
            get {
                return this.QBA_Execution_constraintField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Execution_constraintField, value) != true)) {
                    this.QBA_Execution_constraintField = value;
                    this.RaisePropertyChanged("QBA_Execution_constraint");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long QBA_Excecution_Priority {
            get {
                return this.QBA_Excecution_PriorityField;
            }
            set {
                if ((this.QBA_Excecution_PriorityField.Equals(value) != true)) {
                    this.QBA_Excecution_PriorityField = value;
                    this.RaisePropertyChanged("QBA_Excecution_Priority");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime QBA_Created_at {
            get {
                return this.QBA_Created_atField;
            }
            set {
                if ((this.QBA_Created_atField.Equals(value) != true)) {
                    this.QBA_Created_atField = value;
                    this.RaisePropertyChanged("QBA_Created_at");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string QBA_Created_by {
            get {
                return this.QBA_Created_byField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Created_byField, value) != true)) {
                    this.QBA_Created_byField = value;
                    this.RaisePropertyChanged("QBA_Created_by");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUp_Report_Workflow_Entity_Mapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SetUp_Report_Workflow_Entity_Mapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Updated_ByField;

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
        public long WEM_ID {
            get {
                return this.WEM_IDField;
            }
            set {
                if ((this.WEM_IDField.Equals(value) != true)) {
                    this.WEM_IDField = value;
                    this.RaisePropertyChanged("WEM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_nameField, value) != true)) {
                    this.entity_nameField = value;
                    this.RaisePropertyChanged("entity_name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long WEM_Display_Priority {
            get {
                return this.WEM_Display_PriorityField;
            }
            set {
                if ((this.WEM_Display_PriorityField.Equals(value) != true)) {
                    this.WEM_Display_PriorityField = value;
                    this.RaisePropertyChanged("WEM_Display_Priority");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((this.Created_AtField.Equals(value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime Updated_At {
            get {
                return this.Updated_AtField;
            }
            set {
                if ((this.Updated_AtField.Equals(value) != true)) {
                    this.Updated_AtField = value;
                    this.RaisePropertyChanged("Updated_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUp_Report_Column_User_Group", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SetUp_Report_Column_User_Group : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CUG_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsergrpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Blotter_HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CUG_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CUG_Created_ByField;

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
        public int CUG_ID {
            get {
                return this.CUG_IDField;
            }
            set {
                if ((this.CUG_IDField.Equals(value) != true)) {
                    this.CUG_IDField = value;
                    this.RaisePropertyChanged("CUG_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Usergrp {
            get {
                return this.UsergrpField;
            }
            set {
                if ((object.ReferenceEquals(this.UsergrpField, value) != true)) {
                    this.UsergrpField = value;
                    this.RaisePropertyChanged("Usergrp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Blotter_Header {
            get {
                return this.WBM_Blotter_HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Blotter_HeaderField, value) != true)) {
                    this.WBM_Blotter_HeaderField = value;
                    this.RaisePropertyChanged("WBM_Blotter_Header");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime CUG_Created_At {
            get {
                return this.CUG_Created_AtField;
            }
            set {
                if ((this.CUG_Created_AtField.Equals(value) != true)) {
                    this.CUG_Created_AtField = value;
                    this.RaisePropertyChanged("CUG_Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CUG_Created_By {
            get {
                return this.CUG_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.CUG_Created_ByField, value) != true)) {
                    this.CUG_Created_ByField = value;
                    this.RaisePropertyChanged("CUG_Created_By");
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
