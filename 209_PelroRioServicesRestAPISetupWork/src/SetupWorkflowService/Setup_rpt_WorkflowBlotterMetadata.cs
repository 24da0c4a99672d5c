namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_WorkflowBlotterMetadata", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class Setup_rpt_WorkflowBlotterMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_WTM_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Workflow_SubTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Target_DatabaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Target_ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Blotter_HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Column_Data_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Format_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_SequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_UseForFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Common_Data_FieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WBM_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WBM_Updated_AtField;
        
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
        public int WBM_Id {
            get {
                return this.WBM_IdField;
            }
            set {
                if ((this.WBM_IdField.Equals(value) != true)) {
                    this.WBM_IdField = value;
                    this.RaisePropertyChanged("WBM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int WBM_WTM_Id {
            get {
                return this.WBM_WTM_IdField;
            }
            set {
                if ((this.WBM_WTM_IdField.Equals(value) != true)) {
                    this.WBM_WTM_IdField = value;
                    this.RaisePropertyChanged("WBM_WTM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string WBM_Workflow_SubType {
            get {
                return this.WBM_Workflow_SubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Workflow_SubTypeField, value) != true)) {
                    this.WBM_Workflow_SubTypeField = value;
                    this.RaisePropertyChanged("WBM_Workflow_SubType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string WBM_Target_Database {
            get {
                return this.WBM_Target_DatabaseField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Target_DatabaseField, value) != true)) {
                    this.WBM_Target_DatabaseField = value;
                    this.RaisePropertyChanged("WBM_Target_Database");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string WBM_Target_Value {
            get {
                return this.WBM_Target_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Target_ValueField, value) != true)) {
                    this.WBM_Target_ValueField = value;
                    this.RaisePropertyChanged("WBM_Target_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string WBM_Column_Data_Type {
            get {
                return this.WBM_Column_Data_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Column_Data_TypeField, value) != true)) {
                    this.WBM_Column_Data_TypeField = value;
                    this.RaisePropertyChanged("WBM_Column_Data_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string WBM_Format_Type {
            get {
                return this.WBM_Format_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Format_TypeField, value) != true)) {
                    this.WBM_Format_TypeField = value;
                    this.RaisePropertyChanged("WBM_Format_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int WBM_Sequence {
            get {
                return this.WBM_SequenceField;
            }
            set {
                if ((this.WBM_SequenceField.Equals(value) != true)) {
                    this.WBM_SequenceField = value;
                    this.RaisePropertyChanged("WBM_Sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string WBM_UseForFilter {
            get {
                return this.WBM_UseForFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_UseForFilterField, value) != true)) {
                    this.WBM_UseForFilterField = value;
                    this.RaisePropertyChanged("WBM_UseForFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string WBM_Common_Data_Field {
            get {
                return this.WBM_Common_Data_FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Common_Data_FieldField, value) != true)) {
                    this.WBM_Common_Data_FieldField = value;
                    this.RaisePropertyChanged("WBM_Common_Data_Field");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string WBM_Active_YN {
            get {
                return this.WBM_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Active_YNField, value) != true)) {
                    this.WBM_Active_YNField = value;
                    this.RaisePropertyChanged("WBM_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string WBM_Misc1 {
            get {
                return this.WBM_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc1Field, value) != true)) {
                    this.WBM_Misc1Field = value;
                    this.RaisePropertyChanged("WBM_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string WBM_Misc2 {
            get {
                return this.WBM_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc2Field, value) != true)) {
                    this.WBM_Misc2Field = value;
                    this.RaisePropertyChanged("WBM_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string WBM_Misc3 {
            get {
                return this.WBM_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc3Field, value) != true)) {
                    this.WBM_Misc3Field = value;
                    this.RaisePropertyChanged("WBM_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string WBM_Misc4 {
            get {
                return this.WBM_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc4Field, value) != true)) {
                    this.WBM_Misc4Field = value;
                    this.RaisePropertyChanged("WBM_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string WBM_Misc5 {
            get {
                return this.WBM_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc5Field, value) != true)) {
                    this.WBM_Misc5Field = value;
                    this.RaisePropertyChanged("WBM_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int WBM_Size {
            get {
                return this.WBM_SizeField;
            }
            set {
                if ((this.WBM_SizeField.Equals(value) != true)) {
                    this.WBM_SizeField = value;
                    this.RaisePropertyChanged("WBM_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string WBM_Created_By {
            get {
                return this.WBM_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Created_ByField, value) != true)) {
                    this.WBM_Created_ByField = value;
                    this.RaisePropertyChanged("WBM_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.DateTime WBM_Created_At {
            get {
                return this.WBM_Created_AtField;
            }
            set {
                if ((this.WBM_Created_AtField.Equals(value) != true)) {
                    this.WBM_Created_AtField = value;
                    this.RaisePropertyChanged("WBM_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string WBM_Updated_By {
            get {
                return this.WBM_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Updated_ByField, value) != true)) {
                    this.WBM_Updated_ByField = value;
                    this.RaisePropertyChanged("WBM_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.DateTime WBM_Updated_At {
            get {
                return this.WBM_Updated_AtField;
            }
            set {
                if ((this.WBM_Updated_AtField.Equals(value) != true)) {
                    this.WBM_Updated_AtField = value;
                    this.RaisePropertyChanged("WBM_Updated_At");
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
