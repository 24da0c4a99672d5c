namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirstAccessDetail_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow" +
        "")]
    public class FirstAccessDetail_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CODEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_Access_Type_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_ActionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_Checker_idField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Login_GroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Requested_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_WTM_idField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;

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
        public string AT_CODE {
            get {
                return this.AT_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CODEField, value) != true)) {
                    this.AT_CODEField = value;
                    this.RaisePropertyChanged("AT_CODE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_Access_Type_ID {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Action {
            get {
                return this.FAC_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_ActionField, value) != true)) {
                    this.FAC_ActionField = value;
                    this.RaisePropertyChanged("FAC_Action");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_Checker_id {
            get {
                return this.FAC_Checker_idField;
            }
            set {
                if ((this.FAC_Checker_idField.Equals(value) != true)) {
                    this.FAC_Checker_idField = value;
                    this.RaisePropertyChanged("FAC_Checker_id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Created_At {
            get {
                return this.FAC_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Created_AtField, value) != true)) {
                    this.FAC_Created_AtField = value;
                    this.RaisePropertyChanged("FAC_Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Created_By {
            get {
                return this.FAC_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Created_ByField, value) != true)) {
                    this.FAC_Created_ByField = value;
                    this.RaisePropertyChanged("FAC_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_At {
            get {
                return this.FAC_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_AtField, value) != true)) {
                    this.FAC_Deleted_AtField = value;
                    this.RaisePropertyChanged("FAC_Deleted_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_By {
            get {
                return this.FAC_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_ByField, value) != true)) {
                    this.FAC_Deleted_ByField = value;
                    this.RaisePropertyChanged("FAC_Deleted_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_YN {
            get {
                return this.FAC_Deleted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_YNField, value) != true)) {
                    this.FAC_Deleted_YNField = value;
                    this.RaisePropertyChanged("FAC_Deleted_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_ID {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Login_Group {
            get {
                return this.FAC_Login_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Login_GroupField, value) != true)) {
                    this.FAC_Login_GroupField = value;
                    this.RaisePropertyChanged("FAC_Login_Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_At {
            get {
                return this.FAC_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_AtField, value) != true)) {
                    this.FAC_Rejected_AtField = value;
                    this.RaisePropertyChanged("FAC_Rejected_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_By {
            get {
                return this.FAC_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_ByField, value) != true)) {
                    this.FAC_Rejected_ByField = value;
                    this.RaisePropertyChanged("FAC_Rejected_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_YN {
            get {
                return this.FAC_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_YNField, value) != true)) {
                    this.FAC_Rejected_YNField = value;
                    this.RaisePropertyChanged("FAC_Rejected_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Requested_By {
            get {
                return this.FAC_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Requested_ByField, value) != true)) {
                    this.FAC_Requested_ByField = value;
                    this.RaisePropertyChanged("FAC_Requested_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_At {
            get {
                return this.FAC_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_AtField, value) != true)) {
                    this.FAC_Verified_AtField = value;
                    this.RaisePropertyChanged("FAC_Verified_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_By {
            get {
                return this.FAC_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_ByField, value) != true)) {
                    this.FAC_Verified_ByField = value;
                    this.RaisePropertyChanged("FAC_Verified_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_YN {
            get {
                return this.FAC_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_YNField, value) != true)) {
                    this.FAC_Verified_YNField = value;
                    this.RaisePropertyChanged("FAC_Verified_YN");
                }
            }
        }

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FirstAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class FirstAccessControl : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Access_Type_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_ActionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_Checker_idField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_CreatedByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_User_GroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_WTIDField;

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
        public string FAC_Access_Type_ID {
            get {
                return this.FAC_Access_Type_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Access_Type_IDField, value) != true)) {
                    this.FAC_Access_Type_IDField = value;
                    this.RaisePropertyChanged("FAC_Access_Type_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Action {
            get {
                return this.FAC_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_ActionField, value) != true)) {
                    this.FAC_ActionField = value;
                    this.RaisePropertyChanged("FAC_Action");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_Checker_id {
            get {
                return this.FAC_Checker_idField;
            }
            set {
                if ((this.FAC_Checker_idField.Equals(value) != true)) {
                    this.FAC_Checker_idField = value;
                    this.RaisePropertyChanged("FAC_Checker_id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_CreatedBy {
            get {
                return this.FAC_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_CreatedByField, value) != true)) {
                    this.FAC_CreatedByField = value;
                    this.RaisePropertyChanged("FAC_CreatedBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_YN {
            get {
                return this.FAC_Deleted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_YNField, value) != true)) {
                    this.FAC_Deleted_YNField = value;
                    this.RaisePropertyChanged("FAC_Deleted_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_ID {
            get {
                return this.FAC_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_IDField, value) != true)) {
                    this.FAC_IDField = value;
                    this.RaisePropertyChanged("FAC_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_YN {
            get {
                return this.FAC_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_YNField, value) != true)) {
                    this.FAC_Rejected_YNField = value;
                    this.RaisePropertyChanged("FAC_Rejected_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_User_Group {
            get {
                return this.FAC_User_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_User_GroupField, value) != true)) {
                    this.FAC_User_GroupField = value;
                    this.RaisePropertyChanged("FAC_User_Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_YN {
            get {
                return this.FAC_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_YNField, value) != true)) {
                    this.FAC_Verified_YNField = value;
                    this.RaisePropertyChanged("FAC_Verified_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_WTID {
            get {
                return this.FAC_WTIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_WTIDField, value) != true)) {
                    this.FAC_WTIDField = value;
                    this.RaisePropertyChanged("FAC_WTID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SecondAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SecondAccessDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SAC_Access_Type_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_BranchField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_CurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SAC_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Login_GroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Lower_limitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SAC_RCA_idField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Upper_limitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_WTM_IdField;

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
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SAC_Access_Type_ID {
            get {
                return this.SAC_Access_Type_IDField;
            }
            set {
                if ((this.SAC_Access_Type_IDField.Equals(value) != true)) {
                    this.SAC_Access_Type_IDField = value;
                    this.RaisePropertyChanged("SAC_Access_Type_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Branch {
            get {
                return this.SAC_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_BranchField, value) != true)) {
                    this.SAC_BranchField = value;
                    this.RaisePropertyChanged("SAC_Branch");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Created_At {
            get {
                return this.SAC_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Created_AtField, value) != true)) {
                    this.SAC_Created_AtField = value;
                    this.RaisePropertyChanged("SAC_Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Created_By {
            get {
                return this.SAC_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Created_ByField, value) != true)) {
                    this.SAC_Created_ByField = value;
                    this.RaisePropertyChanged("SAC_Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Currency {
            get {
                return this.SAC_CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_CurrencyField, value) != true)) {
                    this.SAC_CurrencyField = value;
                    this.RaisePropertyChanged("SAC_Currency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SAC_ID {
            get {
                return this.SAC_IDField;
            }
            set {
                if ((this.SAC_IDField.Equals(value) != true)) {
                    this.SAC_IDField = value;
                    this.RaisePropertyChanged("SAC_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Login_Group {
            get {
                return this.SAC_Login_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Login_GroupField, value) != true)) {
                    this.SAC_Login_GroupField = value;
                    this.RaisePropertyChanged("SAC_Login_Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Lower_limit {
            get {
                return this.SAC_Lower_limitField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Lower_limitField, value) != true)) {
                    this.SAC_Lower_limitField = value;
                    this.RaisePropertyChanged("SAC_Lower_limit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SAC_RCA_id {
            get {
                return this.SAC_RCA_idField;
            }
            set {
                if ((this.SAC_RCA_idField.Equals(value) != true)) {
                    this.SAC_RCA_idField = value;
                    this.RaisePropertyChanged("SAC_RCA_id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Upper_limit {
            get {
                return this.SAC_Upper_limitField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Upper_limitField, value) != true)) {
                    this.SAC_Upper_limitField = value;
                    this.RaisePropertyChanged("SAC_Upper_limit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_WTM_Id {
            get {
                return this.SAC_WTM_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_WTM_IdField, value) != true)) {
                    this.SAC_WTM_IdField = value;
                    this.RaisePropertyChanged("SAC_WTM_Id");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SecondAccessControl", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class SecondAccessControl : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Access_Type_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_BranchField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_CreatedByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_CurrencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Login_GroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Lower_LimitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_RCAIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_Upper_LimitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAC_WTIDField;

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
        public string SAC_Access_Type_ID {
            get {
                return this.SAC_Access_Type_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Access_Type_IDField, value) != true)) {
                    this.SAC_Access_Type_IDField = value;
                    this.RaisePropertyChanged("SAC_Access_Type_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Branch {
            get {
                return this.SAC_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_BranchField, value) != true)) {
                    this.SAC_BranchField = value;
                    this.RaisePropertyChanged("SAC_Branch");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_CreatedBy {
            get {
                return this.SAC_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_CreatedByField, value) != true)) {
                    this.SAC_CreatedByField = value;
                    this.RaisePropertyChanged("SAC_CreatedBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Currency {
            get {
                return this.SAC_CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_CurrencyField, value) != true)) {
                    this.SAC_CurrencyField = value;
                    this.RaisePropertyChanged("SAC_Currency");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_ID {
            get {
                return this.SAC_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_IDField, value) != true)) {
                    this.SAC_IDField = value;
                    this.RaisePropertyChanged("SAC_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Login_Group {
            get {
                return this.SAC_Login_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Login_GroupField, value) != true)) {
                    this.SAC_Login_GroupField = value;
                    this.RaisePropertyChanged("SAC_Login_Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Lower_Limit {
            get {
                return this.SAC_Lower_LimitField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Lower_LimitField, value) != true)) {
                    this.SAC_Lower_LimitField = value;
                    this.RaisePropertyChanged("SAC_Lower_Limit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_RCAID {
            get {
                return this.SAC_RCAIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_RCAIDField, value) != true)) {
                    this.SAC_RCAIDField = value;
                    this.RaisePropertyChanged("SAC_RCAID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_Upper_Limit {
            get {
                return this.SAC_Upper_LimitField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_Upper_LimitField, value) != true)) {
                    this.SAC_Upper_LimitField = value;
                    this.RaisePropertyChanged("SAC_Upper_Limit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAC_WTID {
            get {
                return this.SAC_WTIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SAC_WTIDField, value) != true)) {
                    this.SAC_WTIDField = value;
                    this.RaisePropertyChanged("SAC_WTID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FourthAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class FourthAccessDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string U_IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string U_iD_MappedField;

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
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string U_Id {
            get {
                return this.U_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.U_IdField, value) != true)) {
                    this.U_IdField = value;
                    this.RaisePropertyChanged("U_Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string U_iD_Mapped {
            get {
                return this.U_iD_MappedField;
            }
            set {
                if ((object.ReferenceEquals(this.U_iD_MappedField, value) != true)) {
                    this.U_iD_MappedField = value;
                    this.RaisePropertyChanged("U_iD_Mapped");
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
