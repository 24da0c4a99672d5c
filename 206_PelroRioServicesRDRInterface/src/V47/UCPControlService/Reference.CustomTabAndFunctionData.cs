namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomTabDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public partial class CustomTabDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CT_TabIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CT_UCP_CloneInwardField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CT_Tab_Field_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CT_UCP_CloneOutwardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPFieldValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CT_MaxRowCountField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CT_TabId {
            get {
                return this.CT_TabIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CT_TabIdField, value) != true)) {
                    this.CT_TabIdField = value;
                    this.RaisePropertyChanged("CT_TabId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CT_UCP_CloneInward {
            get {
                return this.CT_UCP_CloneInwardField;
            }
            set {
                if ((object.ReferenceEquals(this.CT_UCP_CloneInwardField, value) != true)) {
                    this.CT_UCP_CloneInwardField = value;
                    this.RaisePropertyChanged("CT_UCP_CloneInward");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Tab_Type {
            get {
                return this.Tab_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Tab_TypeField, value) != true)) {
                    this.Tab_TypeField = value;
                    this.RaisePropertyChanged("Tab_Type");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string CT_Tab_Field_Name {
            get {
                return this.CT_Tab_Field_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.CT_Tab_Field_NameField, value) != true)) {
                    this.CT_Tab_Field_NameField = value;
                    this.RaisePropertyChanged("CT_Tab_Field_Name");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string CT_UCP_CloneOutward {
            get {
                return this.CT_UCP_CloneOutwardField;
            }
            set {
                if ((object.ReferenceEquals(this.CT_UCP_CloneOutwardField, value) != true)) {
                    this.CT_UCP_CloneOutwardField = value;
                    this.RaisePropertyChanged("CT_UCP_CloneOutward");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string UCPFieldValue {
            get {
                return this.UCPFieldValueField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPFieldValueField, value) != true)) {
                    this.UCPFieldValueField = value;
                    this.RaisePropertyChanged("UCPFieldValue");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int CT_MaxRowCount {
            get {
                return this.CT_MaxRowCountField;
            }
            set {
                if ((this.CT_MaxRowCountField.Equals(value) != true)) {
                    this.CT_MaxRowCountField = value;
                    this.RaisePropertyChanged("CT_MaxRowCount");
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
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Runtime.Serialization.DataContractAttribute(Name="CustomerGridProperties", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
public partial class CustomerGridProperties : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
    
    [System.NonSerializedAttribute()]
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private int UDM_IDField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Template_IDField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_TypeField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_FieldNameField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_DisplayNameField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Misc1Field;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Misc2Field;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Misc3Field;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Misc4Field;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Misc5Field;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Active_YNField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime UDM_Created_AtField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_Created_ByField;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_ModeField;

    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string UDM_UCPModeField;
    
    /// <remarks/>
    [System.ComponentModel.Browsable(false)]
    public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public int UDM_ID {
        get {
            return this.UDM_IDField;
        }
        set {
            if ((this.UDM_IDField.Equals(value) != true)) {
                this.UDM_IDField = value;
                this.RaisePropertyChanged("UDM_ID");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string UDM_Template_ID {
        get {
            return this.UDM_Template_IDField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Template_IDField, value) != true)) {
                this.UDM_Template_IDField = value;
                this.RaisePropertyChanged("UDM_Template_ID");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string UDM_Type {
        get {
            return this.UDM_TypeField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_TypeField, value) != true)) {
                this.UDM_TypeField = value;
                this.RaisePropertyChanged("UDM_Type");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
    public string UDM_FieldName {
        get {
            return this.UDM_FieldNameField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_FieldNameField, value) != true)) {
                this.UDM_FieldNameField = value;
                this.RaisePropertyChanged("UDM_FieldName");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
    public string UDM_DisplayName {
        get {
            return this.UDM_DisplayNameField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_DisplayNameField, value) != true)) {
                this.UDM_DisplayNameField = value;
                this.RaisePropertyChanged("UDM_DisplayName");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
    public string UDM_Misc1 {
        get {
            return this.UDM_Misc1Field;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Misc1Field, value) != true)) {
                this.UDM_Misc1Field = value;
                this.RaisePropertyChanged("UDM_Misc1");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
    public string UDM_Misc2 {
        get {
            return this.UDM_Misc2Field;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Misc2Field, value) != true)) {
                this.UDM_Misc2Field = value;
                this.RaisePropertyChanged("UDM_Misc2");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
    public string UDM_Misc3 {
        get {
            return this.UDM_Misc3Field;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Misc3Field, value) != true)) {
                this.UDM_Misc3Field = value;
                this.RaisePropertyChanged("UDM_Misc3");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
    public string UDM_Misc4 {
        get {
            return this.UDM_Misc4Field;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Misc4Field, value) != true)) {
                this.UDM_Misc4Field = value;
                this.RaisePropertyChanged("UDM_Misc4");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
    public string UDM_Misc5 {
        get {
            return this.UDM_Misc5Field;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Misc5Field, value) != true)) {
                this.UDM_Misc5Field = value;
                this.RaisePropertyChanged("UDM_Misc5");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
    public string UDM_Active_YN {
        get {
            return this.UDM_Active_YNField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Active_YNField, value) != true)) {
                this.UDM_Active_YNField = value;
                this.RaisePropertyChanged("UDM_Active_YN");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
    public System.DateTime UDM_Created_At {
        get {
            return this.UDM_Created_AtField;
        }
        set {
            if ((this.UDM_Created_AtField.Equals(value) != true)) {
                this.UDM_Created_AtField = value;
                this.RaisePropertyChanged("UDM_Created_At");
            }
        }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
    public string UDM_Created_By {
        get {
            return this.UDM_Created_ByField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_Created_ByField, value) != true)) {
                this.UDM_Created_ByField = value;
                this.RaisePropertyChanged("UDM_Created_By");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
    public string UDM_Mode {
        get {
            return this.UDM_ModeField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_ModeField, value) != true)) {
                this.UDM_ModeField = value;
                this.RaisePropertyChanged("UDM_Mode");
            }
        }
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
    public string UDM_UCPMode {
        get {
            return this.UDM_UCPModeField;
        }
        set {
            if ((object.ReferenceEquals(this.UDM_UCPModeField, value) != true)) {
                this.UDM_UCPModeField = value;
                this.RaisePropertyChanged("UDM_UCPMode");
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

namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public partial class FunctionData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Function_TYpeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Function_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Function_Output_FormField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Target_FieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_DB_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Class_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_CSV_InputField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Tab_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Tab_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Cascade_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Function_ExecutionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] UFD_Remote_Acnt_LogINField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Restrict_WFL_ButtonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UFD_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_cacheYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Reference_PointerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Circular_UDF_FieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_CSV_OutputField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Reference_Object_CSVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_SampleRequestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_SampleResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Parameter_CSVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OverrideEditRightsYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFD_Mandatory_CSVField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PageCycleField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UFD_Template_ID {
            get {
                return this.UFD_Template_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Template_IDField, value) != true)) {
                    this.UFD_Template_IDField = value;
                    this.RaisePropertyChanged("UFD_Template_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string UFD_Function_TYpe {
            get {
                return this.UFD_Function_TYpeField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Function_TYpeField, value) != true)) {
                    this.UFD_Function_TYpeField = value;
                    this.RaisePropertyChanged("UFD_Function_TYpe");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string UFD_Function_Name {
            get {
                return this.UFD_Function_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Function_NameField, value) != true)) {
                    this.UFD_Function_NameField = value;
                    this.RaisePropertyChanged("UFD_Function_Name");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string UFD_Function_Output_Form {
            get {
                return this.UFD_Function_Output_FormField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Function_Output_FormField, value) != true)) {
                    this.UFD_Function_Output_FormField = value;
                    this.RaisePropertyChanged("UFD_Function_Output_Form");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string UFD_Target_Field {
            get {
                return this.UFD_Target_FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Target_FieldField, value) != true)) {
                    this.UFD_Target_FieldField = value;
                    this.RaisePropertyChanged("UFD_Target_Field");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string UFD_DB_Name {
            get {
                return this.UFD_DB_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_DB_NameField, value) != true)) {
                    this.UFD_DB_NameField = value;
                    this.RaisePropertyChanged("UFD_DB_Name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string UFD_Class_Name {
            get {
                return this.UFD_Class_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Class_NameField, value) != true)) {
                    this.UFD_Class_NameField = value;
                    this.RaisePropertyChanged("UFD_Class_Name");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Event {
            get {
                return this.EventField;
            }
            set {
                if ((object.ReferenceEquals(this.EventField, value) != true)) {
                    this.EventField = value;
                    this.RaisePropertyChanged("Event");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string UFD_CSV_Input {
            get {
                return this.UFD_CSV_InputField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_CSV_InputField, value) != true)) {
                    this.UFD_CSV_InputField = value;
                    this.RaisePropertyChanged("UFD_CSV_Input");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string UFD_Tab_Name {
            get {
                return this.UFD_Tab_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Tab_NameField, value) != true)) {
                    this.UFD_Tab_NameField = value;
                    this.RaisePropertyChanged("UFD_Tab_Name");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string UFD_Tab_Type {
            get {
                return this.UFD_Tab_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Tab_TypeField, value) != true)) {
                    this.UFD_Tab_TypeField = value;
                    this.RaisePropertyChanged("UFD_Tab_Type");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string FunctionMode {
            get {
                return this.FunctionModeField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionModeField, value) != true)) {
                    this.FunctionModeField = value;
                    this.RaisePropertyChanged("FunctionMode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string UFD_Cascade_YN {
            get {
                return this.UFD_Cascade_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Cascade_YNField, value) != true)) {
                    this.UFD_Cascade_YNField = value;
                    this.RaisePropertyChanged("UFD_Cascade_YN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string Tab_Type {
            get {
                return this.Tab_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Tab_TypeField, value) != true)) {
                    this.Tab_TypeField = value;
                    this.RaisePropertyChanged("Tab_Type");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string Function_Execution {
            get {
                return this.Function_ExecutionField;
            }
            set {
                if ((object.ReferenceEquals(this.Function_ExecutionField, value) != true)) {
                    this.Function_ExecutionField = value;
                    this.RaisePropertyChanged("Function_Execution");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string[] UFD_Remote_Acnt_LogIN {
            get {
                return this.UFD_Remote_Acnt_LogINField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Remote_Acnt_LogINField, value) != true)) {
                    this.UFD_Remote_Acnt_LogINField = value;
                    this.RaisePropertyChanged("UFD_Remote_Acnt_LogIN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Restrict_WFL_Button {
            get {
                return this.Restrict_WFL_ButtonField;
            }
            set {
                if ((object.ReferenceEquals(this.Restrict_WFL_ButtonField, value) != true)) {
                    this.Restrict_WFL_ButtonField = value;
                    this.RaisePropertyChanged("Restrict_WFL_Button");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                if ((this.PriorityField.Equals(value) != true)) {
                    this.PriorityField = value;
                    this.RaisePropertyChanged("Priority");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public long UFD_ID {
            get {
                return this.UFD_IDField;
            }
            set {
                if ((this.UFD_IDField.Equals(value) != true)) {
                    this.UFD_IDField = value;
                    this.RaisePropertyChanged("UFD_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string UFD_cacheYN {
            get {
                return this.UFD_cacheYNField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_cacheYNField, value) != true)) {
                    this.UFD_cacheYNField = value;
                    this.RaisePropertyChanged("UFD_cacheYN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string UFD_Reference_Pointer {
            get {
                return this.UFD_Reference_PointerField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Reference_PointerField, value) != true)) {
                    this.UFD_Reference_PointerField = value;
                    this.RaisePropertyChanged("UFD_Reference_Pointer");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string Circular_UDF_Field {
            get {
                return this.Circular_UDF_FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.Circular_UDF_FieldField, value) != true)) {
                    this.Circular_UDF_FieldField = value;
                    this.RaisePropertyChanged("Circular_UDF_Field");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string UFD_CSV_Output {
            get {
                return this.UFD_CSV_OutputField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_CSV_OutputField, value) != true)) {
                    this.UFD_CSV_OutputField = value;
                    this.RaisePropertyChanged("UFD_CSV_Output");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public string UFD_Reference_Object_CSV {
            get {
                return this.UFD_Reference_Object_CSVField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Reference_Object_CSVField, value) != true)) {
                    this.UFD_Reference_Object_CSVField = value;
                    this.RaisePropertyChanged("UFD_Reference_Object_CSV");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string UFD_SampleRequest {
            get {
                return this.UFD_SampleRequestField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_SampleRequestField, value) != true)) {
                    this.UFD_SampleRequestField = value;
                    this.RaisePropertyChanged("UFD_SampleRequest");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string UFD_SampleResponse {
            get {
                return this.UFD_SampleResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_SampleResponseField, value) != true)) {
                    this.UFD_SampleResponseField = value;
                    this.RaisePropertyChanged("UFD_SampleResponse");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string UFD_Parameter_CSV {
            get {
                return this.UFD_Parameter_CSVField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Parameter_CSVField, value) != true)) {
                    this.UFD_Parameter_CSVField = value;
                    this.RaisePropertyChanged("UFD_Parameter_CSV");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string OverrideEditRightsYN {
            get {
                return this.OverrideEditRightsYNField;
            }
            set {
                if ((object.ReferenceEquals(this.OverrideEditRightsYNField, value) != true)) {
                    this.OverrideEditRightsYNField = value;
                    this.RaisePropertyChanged("OverrideEditRightsYN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string UFD_Mandatory_CSV {
            get {
                return this.UFD_Mandatory_CSVField;
            }
            set {
                if ((object.ReferenceEquals(this.UFD_Mandatory_CSVField, value) != true)) {
                    this.UFD_Mandatory_CSVField = value;
                    this.RaisePropertyChanged("UFD_Mandatory_CSV");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string PageCycle {
            get {
                return this.PageCycleField;
            }
            set {
                if ((object.ReferenceEquals(this.PageCycleField, value) != true)) {
                    this.PageCycleField = value;
                    this.RaisePropertyChanged("PageCycle");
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

namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterSectionFieldsStaticData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public partial class InterSectionFieldsStaticData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
