namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionNameProtoType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class FunctionNameProtoType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;

        private int is_outputField;

        private string datatypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int is_output {
            get {
                return this.is_outputField;
            }
            set {
                if ((this.is_outputField.Equals(value) != true)) {
                    this.is_outputField = value;
                    this.RaisePropertyChanged("is_output");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string datatype {
            get {
                return this.datatypeField;
            }
            set {
                if ((object.ReferenceEquals(this.datatypeField, value) != true)) {
                    this.datatypeField = value;
                    this.RaisePropertyChanged("datatype");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="InterfaceLinkData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class InterfaceLinkData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterFace_LinkField;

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
        public string Field_Name {
            get {
                return this.Field_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_NameField, value) != true)) {
                    this.Field_NameField = value;
                    this.RaisePropertyChanged("Field_Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterFace_Link {
            get {
                return this.InterFace_LinkField;
            }
            set {
                if ((object.ReferenceEquals(this.InterFace_LinkField, value) != true)) {
                    this.InterFace_LinkField = value;
                    this.RaisePropertyChanged("InterFace_Link");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UCP_MGR_control_SummaryDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UCP_MGR_control_SummaryDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Report_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UMCS_Reporting_DateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Reporting_FrequencyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_Total_RecordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_Processed_RecordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_Failed_RecordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_Successful_RecordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCS_Ineligible_RecordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char UMCS_Active_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UMCS_Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Created_byField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Misc1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Misc2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Misc3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Misc4Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCS_Misc5Field;
        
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
        public long UMCS_ID {
            get {
                return this.UMCS_IDField;
            }
            set {
                if ((this.UMCS_IDField.Equals(value) != true)) {
                    this.UMCS_IDField = value;
                    this.RaisePropertyChanged("UMCS_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UMCS_Report_Type {
            get {
                return this.UMCS_Report_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Report_TypeField, value) != true)) {
                    this.UMCS_Report_TypeField = value;
                    this.RaisePropertyChanged("UMCS_Report_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UMCS_Reporting_Date {
            get {
                return this.UMCS_Reporting_DateField;
            }
            set {
                if ((this.UMCS_Reporting_DateField.Equals(value) != true)) {
                    this.UMCS_Reporting_DateField = value;
                    this.RaisePropertyChanged("UMCS_Reporting_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UMCS_Reporting_Frequency {
            get {
                return this.UMCS_Reporting_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Reporting_FrequencyField, value) != true)) {
                    this.UMCS_Reporting_FrequencyField = value;
                    this.RaisePropertyChanged("UMCS_Reporting_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UMCS_Total_Records {
            get {
                return this.UMCS_Total_RecordsField;
            }
            set {
                if ((this.UMCS_Total_RecordsField.Equals(value) != true)) {
                    this.UMCS_Total_RecordsField = value;
                    this.RaisePropertyChanged("UMCS_Total_Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long UMCS_Processed_Records {
            get {
                return this.UMCS_Processed_RecordsField;
            }
            set {
                if ((this.UMCS_Processed_RecordsField.Equals(value) != true)) {
                    this.UMCS_Processed_RecordsField = value;
                    this.RaisePropertyChanged("UMCS_Processed_Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long UMCS_Failed_Records {
            get {
                return this.UMCS_Failed_RecordsField;
            }
            set {
                if ((this.UMCS_Failed_RecordsField.Equals(value) != true)) {
                    this.UMCS_Failed_RecordsField = value;
                    this.RaisePropertyChanged("UMCS_Failed_Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public long UMCS_Successful_Records {
            get {
                return this.UMCS_Successful_RecordsField;
            }
            set {
                if ((this.UMCS_Successful_RecordsField.Equals(value) != true)) {
                    this.UMCS_Successful_RecordsField = value;
                    this.RaisePropertyChanged("UMCS_Successful_Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public long UMCS_Ineligible_Records {
            get {
                return this.UMCS_Ineligible_RecordsField;
            }
            set {
                if ((this.UMCS_Ineligible_RecordsField.Equals(value) != true)) {
                    this.UMCS_Ineligible_RecordsField = value;
                    this.RaisePropertyChanged("UMCS_Ineligible_Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public char UMCS_Active_YN {
            get {
                return this.UMCS_Active_YNField;
            }
            set {
                if ((this.UMCS_Active_YNField.Equals(value) != true)) {
                    this.UMCS_Active_YNField = value;
                    this.RaisePropertyChanged("UMCS_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime UMCS_Created_At {
            get {
                return this.UMCS_Created_AtField;
            }
            set {
                if ((this.UMCS_Created_AtField.Equals(value) != true)) {
                    this.UMCS_Created_AtField = value;
                    this.RaisePropertyChanged("UMCS_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string UMCS_Created_by {
            get {
                return this.UMCS_Created_byField;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Created_byField, value) != true)) {
                    this.UMCS_Created_byField = value;
                    this.RaisePropertyChanged("UMCS_Created_by");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string UMCS_Misc1 {
            get {
                return this.UMCS_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Misc1Field, value) != true)) {
                    this.UMCS_Misc1Field = value;
                    this.RaisePropertyChanged("UMCS_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string UMCS_Misc2 {
            get {
                return this.UMCS_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Misc2Field, value) != true)) {
                    this.UMCS_Misc2Field = value;
                    this.RaisePropertyChanged("UMCS_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string UMCS_Misc3 {
            get {
                return this.UMCS_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Misc3Field, value) != true)) {
                    this.UMCS_Misc3Field = value;
                    this.RaisePropertyChanged("UMCS_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string UMCS_Misc4 {
            get {
                return this.UMCS_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Misc4Field, value) != true)) {
                    this.UMCS_Misc4Field = value;
                    this.RaisePropertyChanged("UMCS_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string UMCS_Misc5 {
            get {
                return this.UMCS_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCS_Misc5Field, value) != true)) {
                    this.UMCS_Misc5Field = value;
                    this.RaisePropertyChanged("UMCS_Misc5");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UCP_MGR_Failed_SummaryDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UCP_MGR_Failed_SummaryDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMFC_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMFC_Header_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Key1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Key2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Key3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Key4Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Key5Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char UMFC_Active_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UMFC_Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Created_byField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Misc1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Misc2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Misc3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Misc4Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMFC_Misc5Field;
        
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
        public long UMFC_ID {
            get {
                return this.UMFC_IDField;
            }
            set {
                if ((this.UMFC_IDField.Equals(value) != true)) {
                    this.UMFC_IDField = value;
                    this.RaisePropertyChanged("UMFC_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long UMFC_Header_ID {
            get {
                return this.UMFC_Header_IDField;
            }
            set {
                if ((this.UMFC_Header_IDField.Equals(value) != true)) {
                    this.UMFC_Header_IDField = value;
                    this.RaisePropertyChanged("UMFC_Header_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string UMFC_Key1 {
            get {
                return this.UMFC_Key1Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Key1Field, value) != true)) {
                    this.UMFC_Key1Field = value;
                    this.RaisePropertyChanged("UMFC_Key1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string UMFC_Key2 {
            get {
                return this.UMFC_Key2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Key2Field, value) != true)) {
                    this.UMFC_Key2Field = value;
                    this.RaisePropertyChanged("UMFC_Key2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string UMFC_Key3 {
            get {
                return this.UMFC_Key3Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Key3Field, value) != true)) {
                    this.UMFC_Key3Field = value;
                    this.RaisePropertyChanged("UMFC_Key3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string UMFC_Key4 {
            get {
                return this.UMFC_Key4Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Key4Field, value) != true)) {
                    this.UMFC_Key4Field = value;
                    this.RaisePropertyChanged("UMFC_Key4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string UMFC_Key5 {
            get {
                return this.UMFC_Key5Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Key5Field, value) != true)) {
                    this.UMFC_Key5Field = value;
                    this.RaisePropertyChanged("UMFC_Key5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public char UMFC_Active_YN {
            get {
                return this.UMFC_Active_YNField;
            }
            set {
                if ((this.UMFC_Active_YNField.Equals(value) != true)) {
                    this.UMFC_Active_YNField = value;
                    this.RaisePropertyChanged("UMFC_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.DateTime UMFC_Created_At {
            get {
                return this.UMFC_Created_AtField;
            }
            set {
                if ((this.UMFC_Created_AtField.Equals(value) != true)) {
                    this.UMFC_Created_AtField = value;
                    this.RaisePropertyChanged("UMFC_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string UMFC_Created_by {
            get {
                return this.UMFC_Created_byField;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Created_byField, value) != true)) {
                    this.UMFC_Created_byField = value;
                    this.RaisePropertyChanged("UMFC_Created_by");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string UMFC_Misc1 {
            get {
                return this.UMFC_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Misc1Field, value) != true)) {
                    this.UMFC_Misc1Field = value;
                    this.RaisePropertyChanged("UMFC_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string UMFC_Misc2 {
            get {
                return this.UMFC_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Misc2Field, value) != true)) {
                    this.UMFC_Misc2Field = value;
                    this.RaisePropertyChanged("UMFC_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string UMFC_Misc3 {
            get {
                return this.UMFC_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Misc3Field, value) != true)) {
                    this.UMFC_Misc3Field = value;
                    this.RaisePropertyChanged("UMFC_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string UMFC_Misc4 {
            get {
                return this.UMFC_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Misc4Field, value) != true)) {
                    this.UMFC_Misc4Field = value;
                    this.RaisePropertyChanged("UMFC_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string UMFC_Misc5 {
            get {
                return this.UMFC_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMFC_Misc5Field, value) != true)) {
                    this.UMFC_Misc5Field = value;
                    this.RaisePropertyChanged("UMFC_Misc5");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UCP_MGR_Control_Summary_breakdownDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UCP_MGR_Control_Summary_breakdownDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCSB_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UMCSB_Header_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Field_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UMCSB_Total_ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UMCSB_Processed_ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UMCSB_Failed_ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UMCSB_Successful_ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UMCSB_Ineligible_ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char UMCSB_Active_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UMCSB_Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Created_byField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Misc1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Misc2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Misc3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Misc4Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UMCSB_Misc5Field;
        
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
        public long UMCSB_ID {
            get {
                return this.UMCSB_IDField;
            }
            set {
                if ((this.UMCSB_IDField.Equals(value) != true)) {
                    this.UMCSB_IDField = value;
                    this.RaisePropertyChanged("UMCSB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long UMCSB_Header_ID {
            get {
                return this.UMCSB_Header_IDField;
            }
            set {
                if ((this.UMCSB_Header_IDField.Equals(value) != true)) {
                    this.UMCSB_Header_IDField = value;
                    this.RaisePropertyChanged("UMCSB_Header_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string UMCSB_Field_Type {
            get {
                return this.UMCSB_Field_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Field_TypeField, value) != true)) {
                    this.UMCSB_Field_TypeField = value;
                    this.RaisePropertyChanged("UMCSB_Field_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public decimal UMCSB_Total_Value {
            get {
                return this.UMCSB_Total_ValueField;
            }
            set {
                if ((this.UMCSB_Total_ValueField.Equals(value) != true)) {
                    this.UMCSB_Total_ValueField = value;
                    this.RaisePropertyChanged("UMCSB_Total_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public decimal UMCSB_Processed_Value {
            get {
                return this.UMCSB_Processed_ValueField;
            }
            set {
                if ((this.UMCSB_Processed_ValueField.Equals(value) != true)) {
                    this.UMCSB_Processed_ValueField = value;
                    this.RaisePropertyChanged("UMCSB_Processed_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public decimal UMCSB_Failed_Value {
            get {
                return this.UMCSB_Failed_ValueField;
            }
            set {
                if ((this.UMCSB_Failed_ValueField.Equals(value) != true)) {
                    this.UMCSB_Failed_ValueField = value;
                    this.RaisePropertyChanged("UMCSB_Failed_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public decimal UMCSB_Successful_Value {
            get {
                return this.UMCSB_Successful_ValueField;
            }
            set {
                if ((this.UMCSB_Successful_ValueField.Equals(value) != true)) {
                    this.UMCSB_Successful_ValueField = value;
                    this.RaisePropertyChanged("UMCSB_Successful_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public decimal UMCSB_Ineligible_Value {
            get {
                return this.UMCSB_Ineligible_ValueField;
            }
            set {
                if ((this.UMCSB_Ineligible_ValueField.Equals(value) != true)) {
                    this.UMCSB_Ineligible_ValueField = value;
                    this.RaisePropertyChanged("UMCSB_Ineligible_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public char UMCSB_Active_YN {
            get {
                return this.UMCSB_Active_YNField;
            }
            set {
                if ((this.UMCSB_Active_YNField.Equals(value) != true)) {
                    this.UMCSB_Active_YNField = value;
                    this.RaisePropertyChanged("UMCSB_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.DateTime UMCSB_Created_At {
            get {
                return this.UMCSB_Created_AtField;
            }
            set {
                if ((this.UMCSB_Created_AtField.Equals(value) != true)) {
                    this.UMCSB_Created_AtField = value;
                    this.RaisePropertyChanged("UMCSB_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string UMCSB_Created_by {
            get {
                return this.UMCSB_Created_byField;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Created_byField, value) != true)) {
                    this.UMCSB_Created_byField = value;
                    this.RaisePropertyChanged("UMCSB_Created_by");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string UMCSB_Misc1 {
            get {
                return this.UMCSB_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Misc1Field, value) != true)) {
                    this.UMCSB_Misc1Field = value;
                    this.RaisePropertyChanged("UMCSB_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string UMCSB_Misc2 {
            get {
                return this.UMCSB_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Misc2Field, value) != true)) {
                    this.UMCSB_Misc2Field = value;
                    this.RaisePropertyChanged("UMCSB_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string UMCSB_Misc3 {
            get {
                return this.UMCSB_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Misc3Field, value) != true)) {
                    this.UMCSB_Misc3Field = value;
                    this.RaisePropertyChanged("UMCSB_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string UMCSB_Misc4 {
            get {
                return this.UMCSB_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Misc4Field, value) != true)) {
                    this.UMCSB_Misc4Field = value;
                    this.RaisePropertyChanged("UMCSB_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string UMCSB_Misc5 {
            get {
                return this.UMCSB_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.UMCSB_Misc5Field, value) != true)) {
                    this.UMCSB_Misc5Field = value;
                    this.RaisePropertyChanged("UMCSB_Misc5");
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
