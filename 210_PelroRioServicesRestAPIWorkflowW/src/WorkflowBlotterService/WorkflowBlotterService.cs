namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExeParam", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class ExeParam : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EXE_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Requires_load_ClickField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WaitForExeToexitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string elevenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fifthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string firstField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fourthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nineField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string secondField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string seventhField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sixthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string thirdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string thirteenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string twelveField;
        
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
        public string EXE_Name {
            get {
                return this.EXE_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.EXE_NameField, value) != true)) {
                    this.EXE_NameField = value;
                    this.RaisePropertyChanged("EXE_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Requires_load_Click {
            get {
                return this.Requires_load_ClickField;
            }
            set {
                if ((object.ReferenceEquals(this.Requires_load_ClickField, value) != true)) {
                    this.Requires_load_ClickField = value;
                    this.RaisePropertyChanged("Requires_load_Click");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaitForExeToexit {
            get {
                return this.WaitForExeToexitField;
            }
            set {
                if ((object.ReferenceEquals(this.WaitForExeToexitField, value) != true)) {
                    this.WaitForExeToexitField = value;
                    this.RaisePropertyChanged("WaitForExeToexit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eight {
            get {
                return this.eightField;
            }
            set {
                if ((object.ReferenceEquals(this.eightField, value) != true)) {
                    this.eightField = value;
                    this.RaisePropertyChanged("eight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eleven {
            get {
                return this.elevenField;
            }
            set {
                if ((object.ReferenceEquals(this.elevenField, value) != true)) {
                    this.elevenField = value;
                    this.RaisePropertyChanged("eleven");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fifth {
            get {
                return this.fifthField;
            }
            set {
                if ((object.ReferenceEquals(this.fifthField, value) != true)) {
                    this.fifthField = value;
                    this.RaisePropertyChanged("fifth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string first {
            get {
                return this.firstField;
            }
            set {
                if ((object.ReferenceEquals(this.firstField, value) != true)) {
                    this.firstField = value;
                    this.RaisePropertyChanged("first");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fourth {
            get {
                return this.fourthField;
            }
            set {
                if ((object.ReferenceEquals(this.fourthField, value) != true)) {
                    this.fourthField = value;
                    this.RaisePropertyChanged("fourth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nine {
            get {
                return this.nineField;
            }
            set {
                if ((object.ReferenceEquals(this.nineField, value) != true)) {
                    this.nineField = value;
                    this.RaisePropertyChanged("nine");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string second {
            get {
                return this.secondField;
            }
            set {
                if ((object.ReferenceEquals(this.secondField, value) != true)) {
                    this.secondField = value;
                    this.RaisePropertyChanged("second");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string seventh {
            get {
                return this.seventhField;
            }
            set {
                if ((object.ReferenceEquals(this.seventhField, value) != true)) {
                    this.seventhField = value;
                    this.RaisePropertyChanged("seventh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sixth {
            get {
                return this.sixthField;
            }
            set {
                if ((object.ReferenceEquals(this.sixthField, value) != true)) {
                    this.sixthField = value;
                    this.RaisePropertyChanged("sixth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ten {
            get {
                return this.tenField;
            }
            set {
                if ((object.ReferenceEquals(this.tenField, value) != true)) {
                    this.tenField = value;
                    this.RaisePropertyChanged("ten");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string third {
            get {
                return this.thirdField;
            }
            set {
                if ((object.ReferenceEquals(this.thirdField, value) != true)) {
                    this.thirdField = value;
                    this.RaisePropertyChanged("third");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string thirteen {
            get {
                return this.thirteenField;
            }
            set {
                if ((object.ReferenceEquals(this.thirteenField, value) != true)) {
                    this.thirteenField = value;
                    this.RaisePropertyChanged("thirteen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string twelve {
            get {
                return this.twelveField;
            }
            set {
                if ((object.ReferenceEquals(this.twelveField, value) != true)) {
                    this.twelveField = value;
                    this.RaisePropertyChanged("twelve");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class WorkflowDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WTM_IdField;
        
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
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WTM_Id {
            get {
                return this.WTM_IdField;
            }
            set {
                if ((this.WTM_IdField.Equals(value) != true)) {
                    this.WTM_IdField = value;
                    this.RaisePropertyChanged("WTM_Id");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class TemplateDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_NameField;
        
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
        public string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name {
            get {
                return this.Template_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_NameField, value) != true)) {
                    this.Template_NameField = value;
                    this.RaisePropertyChanged("Template_Name");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchedTokensDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class SearchedTokensDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QI_ID_CurrentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TI_Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TI_Trade_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TS_LastModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WTM_IdField;
        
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
        public string QI_ID_Current {
            get {
                return this.QI_ID_CurrentField;
            }
            set {
                if ((object.ReferenceEquals(this.QI_ID_CurrentField, value) != true)) {
                    this.QI_ID_CurrentField = value;
                    this.RaisePropertyChanged("QI_ID_Current");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TI_Template_ID {
            get {
                return this.TI_Template_IDField;
            }
            set {
                if ((this.TI_Template_IDField.Equals(value) != true)) {
                    this.TI_Template_IDField = value;
                    this.RaisePropertyChanged("TI_Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TI_Trade_Date {
            get {
                return this.TI_Trade_DateField;
            }
            set {
                if ((this.TI_Trade_DateField.Equals(value) != true)) {
                    this.TI_Trade_DateField = value;
                    this.RaisePropertyChanged("TI_Trade_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TS_LastModified {
            get {
                return this.TS_LastModifiedField;
            }
            set {
                if ((object.ReferenceEquals(this.TS_LastModifiedField, value) != true)) {
                    this.TS_LastModifiedField = value;
                    this.RaisePropertyChanged("TS_LastModified");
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
        public long WTM_Id {
            get {
                return this.WTM_IdField;
            }
            set {
                if ((this.WTM_IdField.Equals(value) != true)) {
                    this.WTM_IdField = value;
                    this.RaisePropertyChanged("WTM_Id");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChildToken", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class ChildToken : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_DealNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TI_IdField;
        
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
        public string TI_DealNo {
            get {
                return this.TI_DealNoField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_DealNoField, value) != true)) {
                    this.TI_DealNoField = value;
                    this.RaisePropertyChanged("TI_DealNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TI_Id {
            get {
                return this.TI_IdField;
            }
            set {
                if ((this.TI_IdField.Equals(value) != true)) {
                    this.TI_IdField = value;
                    this.RaisePropertyChanged("TI_Id");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="NewRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class NewRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string L_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Popup_messageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestNoField;
        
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
        public string L_ID {
            get {
                return this.L_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.L_IDField, value) != true)) {
                    this.L_IDField = value;
                    this.RaisePropertyChanged("L_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Popup_message {
            get {
                return this.Popup_messageField;
            }
            set {
                if ((object.ReferenceEquals(this.Popup_messageField, value) != true)) {
                    this.Popup_messageField = value;
                    this.RaisePropertyChanged("Popup_message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestNo {
            get {
                return this.RequestNoField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestNoField, value) != true)) {
                    this.RequestNoField = value;
                    this.RaisePropertyChanged("RequestNo");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BlotterMetaData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class BlotterMetaData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Blotter_HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Column_Data_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_SequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Target_ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_UseForFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_UseForFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_Visible_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_WBM_Blotter_HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSS_WBM_Column_Data_typeField;
        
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
        public string Size {
            get {
                return this.SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.SizeField, value) != true)) {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Column_Data_type {
            get {
                return this.WBM_Column_Data_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Column_Data_typeField, value) != true)) {
                    this.WBM_Column_Data_typeField = value;
                    this.RaisePropertyChanged("WBM_Column_Data_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Sequence {
            get {
                return this.WBM_SequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_SequenceField, value) != true)) {
                    this.WBM_SequenceField = value;
                    this.RaisePropertyChanged("WBM_Sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Active_YN {
            get {
                return this.WSS_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Active_YNField, value) != true)) {
                    this.WSS_Active_YNField = value;
                    this.RaisePropertyChanged("WSS_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc1 {
            get {
                return this.WSS_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Misc1Field, value) != true)) {
                    this.WSS_Misc1Field = value;
                    this.RaisePropertyChanged("WSS_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc2 {
            get {
                return this.WSS_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Misc2Field, value) != true)) {
                    this.WSS_Misc2Field = value;
                    this.RaisePropertyChanged("WSS_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc3 {
            get {
                return this.WSS_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Misc3Field, value) != true)) {
                    this.WSS_Misc3Field = value;
                    this.RaisePropertyChanged("WSS_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc4 {
            get {
                return this.WSS_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Misc4Field, value) != true)) {
                    this.WSS_Misc4Field = value;
                    this.RaisePropertyChanged("WSS_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc5 {
            get {
                return this.WSS_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Misc5Field, value) != true)) {
                    this.WSS_Misc5Field = value;
                    this.RaisePropertyChanged("WSS_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_UseForFilter {
            get {
                return this.WSS_UseForFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_UseForFilterField, value) != true)) {
                    this.WSS_UseForFilterField = value;
                    this.RaisePropertyChanged("WSS_UseForFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Visible_YN {
            get {
                return this.WSS_Visible_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_Visible_YNField, value) != true)) {
                    this.WSS_Visible_YNField = value;
                    this.RaisePropertyChanged("WSS_Visible_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_WBM_Blotter_Header {
            get {
                return this.WSS_WBM_Blotter_HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_WBM_Blotter_HeaderField, value) != true)) {
                    this.WSS_WBM_Blotter_HeaderField = value;
                    this.RaisePropertyChanged("WSS_WBM_Blotter_Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_WBM_Column_Data_type {
            get {
                return this.WSS_WBM_Column_Data_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WSS_WBM_Column_Data_typeField, value) != true)) {
                    this.WSS_WBM_Column_Data_typeField = value;
                    this.RaisePropertyChanged("WSS_WBM_Column_Data_type");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.SerializableAttribute()]
    public partial class PaymentType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Payment_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Payment_NameField;
        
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
        public string Payment_Code {
            get {
                return this.Payment_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Payment_CodeField, value) != true)) {
                    this.Payment_CodeField = value;
                    this.RaisePropertyChanged("Payment_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Payment_Name {
            get {
                return this.Payment_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Payment_NameField, value) != true)) {
                    this.Payment_NameField = value;
                    this.RaisePropertyChanged("Payment_Name");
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
