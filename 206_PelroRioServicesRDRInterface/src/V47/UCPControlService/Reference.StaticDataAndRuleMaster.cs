namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaticData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class StaticData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Template_IDField;
        
        private int Product_IdField;
        
        private int Scheme_codeField;
        
        private string Template_NameField;
        
        private string Template_CodeField;
        
        private string Scheme_AliasField;
        
        private string Product_NameField;
        
        private string Scheme_NameField;
        
        private int SubTemplateIdField;
        
        private string Hedging_TypeField;
        
        private int Template_Sr_NoField;
        
        private string TM_AppUserNameField;
        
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
        public int Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                if ((this.Template_IDField.Equals(value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((this.Product_IdField.Equals(value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int Scheme_code {
            get {
                return this.Scheme_codeField;
            }
            set {
                if ((this.Scheme_codeField.Equals(value) != true)) {
                    this.Scheme_codeField = value;
                    this.RaisePropertyChanged("Scheme_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Scheme_Alias {
            get {
                return this.Scheme_AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_AliasField, value) != true)) {
                    this.Scheme_AliasField = value;
                    this.RaisePropertyChanged("Scheme_Alias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Scheme_Name {
            get {
                return this.Scheme_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_NameField, value) != true)) {
                    this.Scheme_NameField = value;
                    this.RaisePropertyChanged("Scheme_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int SubTemplateId {
            get {
                return this.SubTemplateIdField;
            }
            set {
                if ((this.SubTemplateIdField.Equals(value) != true)) {
                    this.SubTemplateIdField = value;
                    this.RaisePropertyChanged("SubTemplateId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Hedging_Type {
            get {
                return this.Hedging_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Hedging_TypeField, value) != true)) {
                    this.Hedging_TypeField = value;
                    this.RaisePropertyChanged("Hedging_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int Template_Sr_No {
            get {
                return this.Template_Sr_NoField;
            }
            set {
                if ((this.Template_Sr_NoField.Equals(value) != true)) {
                    this.Template_Sr_NoField = value;
                    this.RaisePropertyChanged("Template_Sr_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string TM_AppUserName {
            get {
                return this.TM_AppUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TM_AppUserNameField, value) != true)) {
                    this.TM_AppUserNameField = value;
                    this.RaisePropertyChanged("TM_AppUserName");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RevisedRuleMasterDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class RevisedRuleMasterDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Override_EndDateField;
        
        private string Override_StartDateField;
        
        private string RM_Action_ClassField;
        
        private string RM_DayBasisField;
        
        private string RM_DescriptionField;
        
        private string RM_FixingCurrencyField;
        
        private string RM_FrequencyField;
        
        private string RM_Frequency_SourceField;
        
        private string RM_IdField;
        
        private string RM_IntermediateCurrencyField;
        
        private string RM_Message_FormatField;
        
        private string RM_Misc2Field;
        
        private string RM_Pre_DaysField;
        
        private string RM_ResetLagField;
        
        private string RM_ScheduleConfigField;
        
        private string RM_Seq_NoField;
        
        private string RM_SettlementCurrencyField;
        
        private string User_Facing_eventField;
        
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
        public string Override_EndDate {
            get {
                return this.Override_EndDateField;
            }
            set {
                if ((object.ReferenceEquals(this.Override_EndDateField, value) != true)) {
                    this.Override_EndDateField = value;
                    this.RaisePropertyChanged("Override_EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Override_StartDate {
            get {
                return this.Override_StartDateField;
            }
            set {
                if ((object.ReferenceEquals(this.Override_StartDateField, value) != true)) {
                    this.Override_StartDateField = value;
                    this.RaisePropertyChanged("Override_StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Action_Class {
            get {
                return this.RM_Action_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Action_ClassField, value) != true)) {
                    this.RM_Action_ClassField = value;
                    this.RaisePropertyChanged("RM_Action_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_DayBasis {
            get {
                return this.RM_DayBasisField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_DayBasisField, value) != true)) {
                    this.RM_DayBasisField = value;
                    this.RaisePropertyChanged("RM_DayBasis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Description {
            get {
                return this.RM_DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_DescriptionField, value) != true)) {
                    this.RM_DescriptionField = value;
                    this.RaisePropertyChanged("RM_Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_FixingCurrency {
            get {
                return this.RM_FixingCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_FixingCurrencyField, value) != true)) {
                    this.RM_FixingCurrencyField = value;
                    this.RaisePropertyChanged("RM_FixingCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Frequency {
            get {
                return this.RM_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_FrequencyField, value) != true)) {
                    this.RM_FrequencyField = value;
                    this.RaisePropertyChanged("RM_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Frequency_Source {
            get {
                return this.RM_Frequency_SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Frequency_SourceField, value) != true)) {
                    this.RM_Frequency_SourceField = value;
                    this.RaisePropertyChanged("RM_Frequency_Source");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Id {
            get {
                return this.RM_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_IdField, value) != true)) {
                    this.RM_IdField = value;
                    this.RaisePropertyChanged("RM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_IntermediateCurrency {
            get {
                return this.RM_IntermediateCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_IntermediateCurrencyField, value) != true)) {
                    this.RM_IntermediateCurrencyField = value;
                    this.RaisePropertyChanged("RM_IntermediateCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Message_Format {
            get {
                return this.RM_Message_FormatField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Message_FormatField, value) != true)) {
                    this.RM_Message_FormatField = value;
                    this.RaisePropertyChanged("RM_Message_Format");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Misc2 {
            get {
                return this.RM_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Misc2Field, value) != true)) {
                    this.RM_Misc2Field = value;
                    this.RaisePropertyChanged("RM_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Pre_Days {
            get {
                return this.RM_Pre_DaysField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Pre_DaysField, value) != true)) {
                    this.RM_Pre_DaysField = value;
                    this.RaisePropertyChanged("RM_Pre_Days");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_ResetLag {
            get {
                return this.RM_ResetLagField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_ResetLagField, value) != true)) {
                    this.RM_ResetLagField = value;
                    this.RaisePropertyChanged("RM_ResetLag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_ScheduleConfig {
            get {
                return this.RM_ScheduleConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_ScheduleConfigField, value) != true)) {
                    this.RM_ScheduleConfigField = value;
                    this.RaisePropertyChanged("RM_ScheduleConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_Seq_No {
            get {
                return this.RM_Seq_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Seq_NoField, value) != true)) {
                    this.RM_Seq_NoField = value;
                    this.RaisePropertyChanged("RM_Seq_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RM_SettlementCurrency {
            get {
                return this.RM_SettlementCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_SettlementCurrencyField, value) != true)) {
                    this.RM_SettlementCurrencyField = value;
                    this.RaisePropertyChanged("RM_SettlementCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string User_Facing_event {
            get {
                return this.User_Facing_eventField;
            }
            set {
                if ((object.ReferenceEquals(this.User_Facing_eventField, value) != true)) {
                    this.User_Facing_eventField = value;
                    this.RaisePropertyChanged("User_Facing_event");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UCPAppTablesData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UCPAppTablesData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Template_IDField;
        
        private string Template_CodeField;
        
        private string Field_NameField;
        
        private string Field_ValueField;
        
        private string Field_Old_ValueField;
        
        private string Field_Data_TypeField;
        
        private string Field_Display_NameField;
        
        private string ReferenceField;
        
        private string UDF_FormatField;
        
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
        public int Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                if ((this.Template_IDField.Equals(value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Field_Value {
            get {
                return this.Field_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_ValueField, value) != true)) {
                    this.Field_ValueField = value;
                    this.RaisePropertyChanged("Field_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Field_Old_Value {
            get {
                return this.Field_Old_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_Old_ValueField, value) != true)) {
                    this.Field_Old_ValueField = value;
                    this.RaisePropertyChanged("Field_Old_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Field_Data_Type {
            get {
                return this.Field_Data_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_Data_TypeField, value) != true)) {
                    this.Field_Data_TypeField = value;
                    this.RaisePropertyChanged("Field_Data_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Field_Display_Name {
            get {
                return this.Field_Display_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_Display_NameField, value) != true)) {
                    this.Field_Display_NameField = value;
                    this.RaisePropertyChanged("Field_Display_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Reference {
            get {
                return this.ReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceField, value) != true)) {
                    this.ReferenceField = value;
                    this.RaisePropertyChanged("Reference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string UDF_Format {
            get {
                return this.UDF_FormatField;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_FormatField, value) != true)) {
                    this.UDF_FormatField = value;
                    this.RaisePropertyChanged("UDF_Format");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductScheduleDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class ProductScheduleDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int PS_TSM_IdField;
        
        private int PS_NM_IdField;
        
        private System.DateTime PS_Fixing_DateField;
        
        private System.DateTime PS_Settlement_DateField;
        
        private string PS_StatusField;
        
        private string PS_Active_YNField;
        
        private System.DateTime PS_Accrual_StartDateField;
        
        private System.DateTime PS_Accrual_EndDateField;
        
        private string PS_Message_FormatField;
        
        private System.DateTime PS_Created_ATField;
        
        private string PS_Created_ByField;
        
        private System.DateTime PS_Updated_ATField;
        
        private string PS_Updated_ByField;
        
        private string PS_RemarkField;
        
        private string PS_Misc1Field;
        
        private string PS_Misc2Field;
        
        private string PS_Misc3Field;
        
        private string PS_TSM_CodeField;
        
        private int PS_IdField;
        
        private string PS_Color_YNField;
        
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
        public int PS_TSM_Id {
            get {
                return this.PS_TSM_IdField;
            }
            set {
                if ((this.PS_TSM_IdField.Equals(value) != true)) {
                    this.PS_TSM_IdField = value;
                    this.RaisePropertyChanged("PS_TSM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int PS_NM_Id {
            get {
                return this.PS_NM_IdField;
            }
            set {
                if ((this.PS_NM_IdField.Equals(value) != true)) {
                    this.PS_NM_IdField = value;
                    this.RaisePropertyChanged("PS_NM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime PS_Fixing_Date {
            get {
                return this.PS_Fixing_DateField;
            }
            set {
                if ((this.PS_Fixing_DateField.Equals(value) != true)) {
                    this.PS_Fixing_DateField = value;
                    this.RaisePropertyChanged("PS_Fixing_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime PS_Settlement_Date {
            get {
                return this.PS_Settlement_DateField;
            }
            set {
                if ((this.PS_Settlement_DateField.Equals(value) != true)) {
                    this.PS_Settlement_DateField = value;
                    this.RaisePropertyChanged("PS_Settlement_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string PS_Status {
            get {
                return this.PS_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_StatusField, value) != true)) {
                    this.PS_StatusField = value;
                    this.RaisePropertyChanged("PS_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PS_Active_YN {
            get {
                return this.PS_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Active_YNField, value) != true)) {
                    this.PS_Active_YNField = value;
                    this.RaisePropertyChanged("PS_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime PS_Accrual_StartDate {
            get {
                return this.PS_Accrual_StartDateField;
            }
            set {
                if ((this.PS_Accrual_StartDateField.Equals(value) != true)) {
                    this.PS_Accrual_StartDateField = value;
                    this.RaisePropertyChanged("PS_Accrual_StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime PS_Accrual_EndDate {
            get {
                return this.PS_Accrual_EndDateField;
            }
            set {
                if ((this.PS_Accrual_EndDateField.Equals(value) != true)) {
                    this.PS_Accrual_EndDateField = value;
                    this.RaisePropertyChanged("PS_Accrual_EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string PS_Message_Format {
            get {
                return this.PS_Message_FormatField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Message_FormatField, value) != true)) {
                    this.PS_Message_FormatField = value;
                    this.RaisePropertyChanged("PS_Message_Format");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.DateTime PS_Created_AT {
            get {
                return this.PS_Created_ATField;
            }
            set {
                if ((this.PS_Created_ATField.Equals(value) != true)) {
                    this.PS_Created_ATField = value;
                    this.RaisePropertyChanged("PS_Created_AT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string PS_Created_By {
            get {
                return this.PS_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Created_ByField, value) != true)) {
                    this.PS_Created_ByField = value;
                    this.RaisePropertyChanged("PS_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime PS_Updated_AT {
            get {
                return this.PS_Updated_ATField;
            }
            set {
                if ((this.PS_Updated_ATField.Equals(value) != true)) {
                    this.PS_Updated_ATField = value;
                    this.RaisePropertyChanged("PS_Updated_AT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string PS_Updated_By {
            get {
                return this.PS_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Updated_ByField, value) != true)) {
                    this.PS_Updated_ByField = value;
                    this.RaisePropertyChanged("PS_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string PS_Remark {
            get {
                return this.PS_RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_RemarkField, value) != true)) {
                    this.PS_RemarkField = value;
                    this.RaisePropertyChanged("PS_Remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string PS_Misc1 {
            get {
                return this.PS_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Misc1Field, value) != true)) {
                    this.PS_Misc1Field = value;
                    this.RaisePropertyChanged("PS_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string PS_Misc2 {
            get {
                return this.PS_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Misc2Field, value) != true)) {
                    this.PS_Misc2Field = value;
                    this.RaisePropertyChanged("PS_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string PS_Misc3 {
            get {
                return this.PS_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Misc3Field, value) != true)) {
                    this.PS_Misc3Field = value;
                    this.RaisePropertyChanged("PS_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string PS_TSM_Code {
            get {
                return this.PS_TSM_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_TSM_CodeField, value) != true)) {
                    this.PS_TSM_CodeField = value;
                    this.RaisePropertyChanged("PS_TSM_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public int PS_Id {
            get {
                return this.PS_IdField;
            }
            set {
                if ((this.PS_IdField.Equals(value) != true)) {
                    this.PS_IdField = value;
                    this.RaisePropertyChanged("PS_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string PS_Color_YN {
            get {
                return this.PS_Color_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.PS_Color_YNField, value) != true)) {
                    this.PS_Color_YNField = value;
                    this.RaisePropertyChanged("PS_Color_YN");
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
