namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUp_Report_Workflow_Button_User_Group_Map", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SetUp_Report_Workflow_Button_User_Group_Map : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BUG_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BUG_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BUG_Group_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BUG_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BUG_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BUG_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BUG_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BUG_Misc4_IntField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BUG_Misc5_IntField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Workflow_Type_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BUG_Created_At {
            get {
                return this.BUG_Created_AtField;
            }
            set {
                if ((this.BUG_Created_AtField.Equals(value) != true)) {
                    this.BUG_Created_AtField = value;
                    this.RaisePropertyChanged("BUG_Created_At");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BUG_Created_By {
            get {
                return this.BUG_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.BUG_Created_ByField, value) != true)) {
                    this.BUG_Created_ByField = value;
                    this.RaisePropertyChanged("BUG_Created_By");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BUG_Group_ID {
            get {
                return this.BUG_Group_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.BUG_Group_IDField, value) != true)) {
                    this.BUG_Group_IDField = value;
                    this.RaisePropertyChanged("BUG_Group_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BUG_ID {
            get {
                return this.BUG_IDField;
            }
            set {
                if ((this.BUG_IDField.Equals(value) != true)) {
                    this.BUG_IDField = value;
                    this.RaisePropertyChanged("BUG_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BUG_Misc1 {
            get {
                return this.BUG_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.BUG_Misc1Field, value) != true)) {
                    this.BUG_Misc1Field = value;
                    this.RaisePropertyChanged("BUG_Misc1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BUG_Misc2 {
            get {
                return this.BUG_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.BUG_Misc2Field, value) != true)) {
                    this.BUG_Misc2Field = value;
                    this.RaisePropertyChanged("BUG_Misc2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BUG_Misc3 {
            get {
                return this.BUG_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.BUG_Misc3Field, value) != true)) {
                    this.BUG_Misc3Field = value;
                    this.RaisePropertyChanged("BUG_Misc3");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BUG_Misc4_Int {
            get {
                return this.BUG_Misc4_IntField;
            }
            set {
                if ((this.BUG_Misc4_IntField.Equals(value) != true)) {
                    this.BUG_Misc4_IntField = value;
                    this.RaisePropertyChanged("BUG_Misc4_Int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BUG_Misc5_Int {
            get {
                return this.BUG_Misc5_IntField;
            }
            set {
                if ((this.BUG_Misc5_IntField.Equals(value) != true)) {
                    this.BUG_Misc5_IntField = value;
                    this.RaisePropertyChanged("BUG_Misc5_Int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Workflow_Type_Code {
            get {
                return this.WB_Workflow_Type_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Workflow_Type_CodeField, value) != true)) {
                    this.WB_Workflow_Type_CodeField = value;
                    this.RaisePropertyChanged("WB_Workflow_Type_Code");
                }
            }
        }
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_Access_type", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_Access_type : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime AT_CretedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_LongNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AT_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_misc4Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Code {
            get {
                return this.AT_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CodeField, value) != true)) {
                    this.AT_CodeField = value;
                    this.RaisePropertyChanged("AT_Code");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CreatedBy {
            get {
                return this.AT_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CreatedByField, value) != true)) {
                    this.AT_CreatedByField = value;
                    this.RaisePropertyChanged("AT_CreatedBy");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AT_CretedAt {
            get {
                return this.AT_CretedAtField;
            }
            set {
                if ((this.AT_CretedAtField.Equals(value) != true)) {
                    this.AT_CretedAtField = value;
                    this.RaisePropertyChanged("AT_CretedAt");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_LongName {
            get {
                return this.AT_LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_LongNameField, value) != true)) {
                    this.AT_LongNameField = value;
                    this.RaisePropertyChanged("AT_LongName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AT_id {
            get {
                return this.AT_idField;
            }
            set {
                if ((this.AT_idField.Equals(value) != true)) {
                    this.AT_idField = value;
                    this.RaisePropertyChanged("AT_id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_misc1 {
            get {
                return this.AT_misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.AT_misc1Field, value) != true)) {
                    this.AT_misc1Field = value;
                    this.RaisePropertyChanged("AT_misc1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_misc2 {
            get {
                return this.AT_misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.AT_misc2Field, value) != true)) {
                    this.AT_misc2Field = value;
                    this.RaisePropertyChanged("AT_misc2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_misc3 {
            get {
                return this.AT_misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.AT_misc3Field, value) != true)) {
                    this.AT_misc3Field = value;
                    this.RaisePropertyChanged("AT_misc3");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_misc4 {
            get {
                return this.AT_misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.AT_misc4Field, value) != true)) {
                    this.AT_misc4Field = value;
                    this.RaisePropertyChanged("AT_misc4");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_First_Access_Control", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_First_Access_Control : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_LongNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_Access_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FAC_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_Misc1_intField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_Misc2_intField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_Misc3_intField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_Misc4_intField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_ViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_WTM_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_login_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAc_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAc_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Code {
            get {
                return this.AT_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CodeField, value) != true)) {
                    this.AT_CodeField = value;
                    this.RaisePropertyChanged("AT_Code");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_LongName {
            get {
                return this.AT_LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_LongNameField, value) != true)) {
                    this.AT_LongNameField = value;
                    this.RaisePropertyChanged("AT_LongName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_Access_Type_ID {
            get {
                return this.FAC_Access_Type_IDField;
            }
            set {
                if ((this.FAC_Access_Type_IDField.Equals(value) != true)) {
                    this.FAC_Access_Type_IDField = value;
                    this.RaisePropertyChanged("FAC_Access_Type_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FAC_Created_At {
            get {
                return this.FAC_Created_AtField;
            }
            set {
                if ((this.FAC_Created_AtField.Equals(value) != true)) {
                    this.FAC_Created_AtField = value;
                    this.RaisePropertyChanged("FAC_Created_At");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_ID {
            get {
                return this.FAC_IDField;
            }
            set {
                if ((this.FAC_IDField.Equals(value) != true)) {
                    this.FAC_IDField = value;
                    this.RaisePropertyChanged("FAC_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Misc1 {
            get {
                return this.FAC_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Misc1Field, value) != true)) {
                    this.FAC_Misc1Field = value;
                    this.RaisePropertyChanged("FAC_Misc1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_Misc1_int {
            get {
                return this.FAC_Misc1_intField;
            }
            set {
                if ((this.FAC_Misc1_intField.Equals(value) != true)) {
                    this.FAC_Misc1_intField = value;
                    this.RaisePropertyChanged("FAC_Misc1_int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Misc2 {
            get {
                return this.FAC_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Misc2Field, value) != true)) {
                    this.FAC_Misc2Field = value;
                    this.RaisePropertyChanged("FAC_Misc2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_Misc2_int {
            get {
                return this.FAC_Misc2_intField;
            }
            set {
                if ((this.FAC_Misc2_intField.Equals(value) != true)) {
                    this.FAC_Misc2_intField = value;
                    this.RaisePropertyChanged("FAC_Misc2_int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_Misc3_int {
            get {
                return this.FAC_Misc3_intField;
            }
            set {
                if ((this.FAC_Misc3_intField.Equals(value) != true)) {
                    this.FAC_Misc3_intField = value;
                    this.RaisePropertyChanged("FAC_Misc3_int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Misc4 {
            get {
                return this.FAC_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Misc4Field, value) != true)) {
                    this.FAC_Misc4Field = value;
                    this.RaisePropertyChanged("FAC_Misc4");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_Misc4_int {
            get {
                return this.FAC_Misc4_intField;
            }
            set {
                if ((this.FAC_Misc4_intField.Equals(value) != true)) {
                    this.FAC_Misc4_intField = value;
                    this.RaisePropertyChanged("FAC_Misc4_int");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_View {
            get {
                return this.FAC_ViewField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_ViewField, value) != true)) {
                    this.FAC_ViewField = value;
                    this.RaisePropertyChanged("FAC_View");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_WTM_id {
            get {
                return this.FAC_WTM_idField;
            }
            set {
                if ((this.FAC_WTM_idField.Equals(value) != true)) {
                    this.FAC_WTM_idField = value;
                    this.RaisePropertyChanged("FAC_WTM_id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_login_Group {
            get {
                return this.FAC_login_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_login_GroupField, value) != true)) {
                    this.FAC_login_GroupField = value;
                    this.RaisePropertyChanged("FAC_login_Group");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAc_Created_By {
            get {
                return this.FAc_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAc_Created_ByField, value) != true)) {
                    this.FAc_Created_ByField = value;
                    this.RaisePropertyChanged("FAc_Created_By");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAc_Misc3 {
            get {
                return this.FAc_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.FAc_Misc3Field, value) != true)) {
                    this.FAc_Misc3Field = value;
                    this.RaisePropertyChanged("FAc_Misc3");
                }
            }
        }
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowEntityMappingLog", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class WorkflowEntityMappingLog : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_Entity_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Audit_ipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Audit_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Sequence_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IUD_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Old_New_AuditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Audited_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Audited_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Updated_AtField;
        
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WEM_WTM_ID {
            get {
                return this.WEM_WTM_IDField;
            }
            set {
                if ((this.WEM_WTM_IDField.Equals(value) != true)) {
                    this.WEM_WTM_IDField = value;
                    this.RaisePropertyChanged("WEM_WTM_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long WEM_Entity_ID {
            get {
                return this.WEM_Entity_IDField;
            }
            set {
                if ((this.WEM_Entity_IDField.Equals(value) != true)) {
                    this.WEM_Entity_IDField = value;
                    this.RaisePropertyChanged("WEM_Entity_ID");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Audit_ip {
            get {
                return this.Audit_ipField;
            }
            set {
                if ((object.ReferenceEquals(this.Audit_ipField, value) != true)) {
                    this.Audit_ipField = value;
                    this.RaisePropertyChanged("Audit_ip");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long Audit_id {
            get {
                return this.Audit_idField;
            }
            set {
                if ((this.Audit_idField.Equals(value) != true)) {
                    this.Audit_idField = value;
                    this.RaisePropertyChanged("Audit_id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long Sequence_No {
            get {
                return this.Sequence_NoField;
            }
            set {
                if ((this.Sequence_NoField.Equals(value) != true)) {
                    this.Sequence_NoField = value;
                    this.RaisePropertyChanged("Sequence_No");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string IUD_Type {
            get {
                return this.IUD_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.IUD_TypeField, value) != true)) {
                    this.IUD_TypeField = value;
                    this.RaisePropertyChanged("IUD_Type");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Old_New_Audit {
            get {
                return this.Old_New_AuditField;
            }
            set {
                if ((object.ReferenceEquals(this.Old_New_AuditField, value) != true)) {
                    this.Old_New_AuditField = value;
                    this.RaisePropertyChanged("Old_New_Audit");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string Audited_By {
            get {
                return this.Audited_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Audited_ByField, value) != true)) {
                    this.Audited_ByField = value;
                    this.RaisePropertyChanged("Audited_By");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string Audited_At {
            get {
                return this.Audited_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Audited_AtField, value) != true)) {
                    this.Audited_AtField = value;
                    this.RaisePropertyChanged("Audited_At");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_AtField, value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowQueueStatistics", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workfl" +
        "ow")]
    public class WorkflowQueueStatistics : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueueChartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowGraphField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_ID {
            get {
                return this.WTM_IDField;
            }
            set {
                if ((this.WTM_IDField.Equals(value) != true)) {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int QM_ID {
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string QueueChart {
            get {
                return this.QueueChartField;
            }
            set {
                if ((object.ReferenceEquals(this.QueueChartField, value) != true)) {
                    this.QueueChartField = value;
                    this.RaisePropertyChanged("QueueChart");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string WorkflowGraph {
            get {
                return this.WorkflowGraphField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowGraphField, value) != true)) {
                    this.WorkflowGraphField = value;
                    this.RaisePropertyChanged("WorkflowGraph");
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
