namespace PelroRio.Services.RDRInterface.V47.UCPControlService
{
    #region General

    #region Datacontracts

    #region UCP

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "WFLDynamicButtons", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class WFLDynamicButtons: object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string WB_IDField;
        
        private string CaptionField;
        
        private string ModeField;
        
        private string ModeValueField;
        
        private string WB_Process_SP_NameField;
        
        private string WB_execution_object_type_secField;
        
        private string WB_execution_object_subtype_secField;
        
        private string WB_Display_PriorityField;
        
        private string QBM_WB_IDField;
        
        private string QBM_Enabled_YNField;
        
        private string WB_Color_YNField;
        
        private string WB_Visible_YNField;
        
        private string WB_Process_Success_Queue_IDField;
        
        private string WB_Enable_YNField;
        
        private string WB_Misc5Field;
        
        private string WB_Remark3Field;
        
        private string WB_Misc2Field;
        
        private string ConditionField;
        
        private string UDFConditionField;
        
        private string WB_CodeField;
        
        private string WB_UDFConditionRemarkField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }


        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string WB_ID
        {
            get
            {
                return this.WB_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_IDField, value) != true))
                {
                    this.WB_IDField = value;
                    this.RaisePropertyChanged("WB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public string Caption
        {
            get
            {
                return this.CaptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CaptionField, value) != true))
                {
                    this.CaptionField = value;
                    this.RaisePropertyChanged("Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public string Mode
        {
            get
            {
                return this.ModeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ModeField, value) != true))
                {
                    this.ModeField = value;
                    this.RaisePropertyChanged("Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public string ModeValue
        {
            get
            {
                return this.ModeValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ModeValueField, value) != true))
                {
                    this.ModeValueField = value;
                    this.RaisePropertyChanged("ModeValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public string WB_Process_SP_Name
        {
            get
            {
                return this.WB_Process_SP_NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Process_SP_NameField, value) != true))
                {
                    this.WB_Process_SP_NameField = value;
                    this.RaisePropertyChanged("WB_Process_SP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        public string WB_execution_object_type_sec
        {
            get
            {
                return this.WB_execution_object_type_secField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_execution_object_type_secField, value) != true))
                {
                    this.WB_execution_object_type_secField = value;
                    this.RaisePropertyChanged("WB_execution_object_type_sec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public string WB_execution_object_subtype_sec
        {
            get
            {
                return this.WB_execution_object_subtype_secField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_execution_object_subtype_secField, value) != true))
                {
                    this.WB_execution_object_subtype_secField = value;
                    this.RaisePropertyChanged("WB_execution_object_subtype_sec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public string WB_Display_Priority
        {
            get
            {
                return this.WB_Display_PriorityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Display_PriorityField, value) != true))
                {
                    this.WB_Display_PriorityField = value;
                    this.RaisePropertyChanged("WB_Display_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public string QBM_WB_ID
        {
            get
            {
                return this.QBM_WB_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QBM_WB_IDField, value) != true))
                {
                    this.QBM_WB_IDField = value;
                    this.RaisePropertyChanged("QBM_WB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 9)]
        public string QBM_Enabled_YN
        {
            get
            {
                return this.QBM_Enabled_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QBM_Enabled_YNField, value) != true))
                {
                    this.QBM_Enabled_YNField = value;
                    this.RaisePropertyChanged("QBM_Enabled_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public string WB_Color_YN
        {
            get
            {
                return this.WB_Color_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Color_YNField, value) != true))
                {
                    this.WB_Color_YNField = value;
                    this.RaisePropertyChanged("WB_Color_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 11)]
        public string WB_Visible_YN
        {
            get
            {
                return this.WB_Visible_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Visible_YNField, value) != true))
                {
                    this.WB_Visible_YNField = value;
                    this.RaisePropertyChanged("WB_Visible_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public string WB_Process_Success_Queue_ID
        {
            get
            {
                return this.WB_Process_Success_Queue_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Process_Success_Queue_IDField, value) != true))
                {
                    this.WB_Process_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("WB_Process_Success_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public string WB_Enable_YN
        {
            get
            {
                return this.WB_Enable_YNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Enable_YNField, value) != true))
                {
                    this.WB_Enable_YNField = value;
                    this.RaisePropertyChanged("WB_Enable_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        public string WB_Misc5
        {
            get
            {
                return this.WB_Misc5Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Misc5Field, value) != true))
                {
                    this.WB_Misc5Field = value;
                    this.RaisePropertyChanged("WB_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 15)]
        public string WB_Remark3
        {
            get
            {
                return this.WB_Remark3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Remark3Field, value) != true))
                {
                    this.WB_Remark3Field = value;
                    this.RaisePropertyChanged("WB_Remark3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public string WB_Misc2
        {
            get
            {
                return this.WB_Misc2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_Misc2Field, value) != true))
                {
                    this.WB_Misc2Field = value;
                    this.RaisePropertyChanged("WB_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public string Condition
        {
            get
            {
                return this.ConditionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ConditionField, value) != true))
                {
                    this.ConditionField = value;
                    this.RaisePropertyChanged("Condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 18)]
        public string UDFCondition
        {
            get
            {
                return this.UDFConditionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UDFConditionField, value) != true))
                {
                    this.UDFConditionField = value;
                    this.RaisePropertyChanged("UDFCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public string WB_Code
        {
            get
            {
                return this.WB_CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_CodeField, value) != true))
                {
                    this.WB_CodeField = value;
                    this.RaisePropertyChanged("WB_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 20)]
        public string WB_UDFConditionRemark
        {
            get
            {
                return this.WB_UDFConditionRemarkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WB_UDFConditionRemarkField, value) != true))
                {
                    this.WB_UDFConditionRemarkField = value;
                    this.RaisePropertyChanged("WB_UDFConditionRemark");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DCTemplateRelatedMapping", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class DCTemplateRelatedMapping: object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UCPMODEField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string applicationTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int entityIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string loginIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string modeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int templateIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string userGroupField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPMODE
        {
            get
            {
                return this.UCPMODEField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCPMODEField, value) != true))
                {
                    this.UCPMODEField = value;
                    this.RaisePropertyChanged("UCPMODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string applicationType
        {
            get
            {
                return this.applicationTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.applicationTypeField, value) != true))
                {
                    this.applicationTypeField = value;
                    this.RaisePropertyChanged("applicationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int entityID
        {
            get
            {
                return this.entityIDField;
            }
            set
            {
                if ((this.entityIDField.Equals(value) != true))
                {
                    this.entityIDField = value;
                    this.RaisePropertyChanged("entityID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string loginId
        {
            get
            {
                return this.loginIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.loginIdField, value) != true))
                {
                    this.loginIdField = value;
                    this.RaisePropertyChanged("loginId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.modeField, value) != true))
                {
                    this.modeField = value;
                    this.RaisePropertyChanged("mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int templateID
        {
            get
            {
                return this.templateIDField;
            }
            set
            {
                if ((this.templateIDField.Equals(value) != true))
                {
                    this.templateIDField = value;
                    this.RaisePropertyChanged("templateID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userGroup
        {
            get
            {
                return this.userGroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.userGroupField, value) != true))
                {
                    this.userGroupField = value;
                    this.RaisePropertyChanged("userGroup");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DCMergedTemplateRelatedMappingResponse", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class DCMergedTemplateRelatedMappingResponse: object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private CustGridDynamicColumnDetails[] oCustGridDynamicColumnDetailsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private CustomTabDetails[] oCustomTabDetailsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private CustomerGridProperties[] oCustomerGridPropertiesField;
        
        [System.Runtime.Serialization.OptionalField()]
        private FunctionData[] oFunctionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private InterSectionFieldsStaticData[] oInterSectionFieldsStaticDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private InterSectionMapping[] oInterSectionMappingField;
        
        [System.Runtime.Serialization.OptionalField()]
        private ScheduleCSV[] oScheduleCSVField;
        
        [System.Runtime.Serialization.OptionalField()]
        private TemplateApplicationLayoutMapping[] oTemplateApplicationLayoutMappingField;
        
        [System.Runtime.Serialization.OptionalField()]
        private FunctionData[] objFunctionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustGridDynamicColumnDetails[] oCustGridDynamicColumnDetails
        {
            get
            {
                return this.oCustGridDynamicColumnDetailsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oCustGridDynamicColumnDetailsField, value) != true))
                {
                    this.oCustGridDynamicColumnDetailsField = value;
                    this.RaisePropertyChanged("oCustGridDynamicColumnDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomTabDetails[] oCustomTabDetails
        {
            get
            {
                return this.oCustomTabDetailsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oCustomTabDetailsField, value) != true))
                {
                    this.oCustomTabDetailsField = value;
                    this.RaisePropertyChanged("oCustomTabDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerGridProperties[] oCustomerGridProperties
        {
            get
            {
                return this.oCustomerGridPropertiesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oCustomerGridPropertiesField, value) != true))
                {
                    this.oCustomerGridPropertiesField = value;
                    this.RaisePropertyChanged("oCustomerGridProperties");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FunctionData[] oFunctionData
        {
            get
            {
                return this.oFunctionDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oFunctionDataField, value) != true))
                {
                    this.oFunctionDataField = value;
                    this.RaisePropertyChanged("oFunctionData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InterSectionFieldsStaticData[] oInterSectionFieldsStaticData
        {
            get
            {
                return this.oInterSectionFieldsStaticDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oInterSectionFieldsStaticDataField, value) != true))
                {
                    this.oInterSectionFieldsStaticDataField = value;
                    this.RaisePropertyChanged("oInterSectionFieldsStaticData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InterSectionMapping[] oInterSectionMapping
        {
            get
            {
                return this.oInterSectionMappingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oInterSectionMappingField, value) != true))
                {
                    this.oInterSectionMappingField = value;
                    this.RaisePropertyChanged("oInterSectionMapping");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduleCSV[] oScheduleCSV
        {
            get
            {
                return this.oScheduleCSVField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oScheduleCSVField, value) != true))
                {
                    this.oScheduleCSVField = value;
                    this.RaisePropertyChanged("oScheduleCSV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TemplateApplicationLayoutMapping[] oTemplateApplicationLayoutMapping
        {
            get
            {
                return this.oTemplateApplicationLayoutMappingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oTemplateApplicationLayoutMappingField, value) != true))
                {
                    this.oTemplateApplicationLayoutMappingField = value;
                    this.RaisePropertyChanged("oTemplateApplicationLayoutMapping");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FunctionData[] objFunctionData
        {
            get
            {
                return this.objFunctionDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.objFunctionDataField, value) != true))
                {
                    this.objFunctionDataField = value;
                    this.RaisePropertyChanged("objFunctionData");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CustGridDynamicColumnDetails", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class CustGridDynamicColumnDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DisplayNameField;
        
        private string ColumnNameField;
        
        private string UCP_Clone_FieldField;
        
        private string TypeField;
        
        private string NoteDealsColumnField;
        
        private string NoteMasterColumnField;
        
        private string SourcingLinkField;
        
        private string VisibleField;
        
        private string ReadOnlyField;
        
        private string MandatoryField;
        
        private string UCGM_Column_WidthField;
        
        private string DefaultValueField;
        
        private string NoteAccount_ClmnField;
        
        private string NoteOrders_ClmnField;
        
        private string NoteDealsMisc_ClmnField;
        
        private string UCGM_FLAG_CSVField;
        
        private string UCGM_Feature1Field;
        
        private string UCGM_Feature2Field;
        
        private string DDVisibilityField;
        
        private string DDMandatoryField;
        
        private string DDReadOnlyField;
        
        private string UCGM_formatField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string DisplayName
        {
            get
            {
                return this.DisplayNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true))
                {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public string ColumnName
        {
            get
            {
                return this.ColumnNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ColumnNameField, value) != true))
                {
                    this.ColumnNameField = value;
                    this.RaisePropertyChanged("ColumnName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public string UCP_Clone_Field
        {
            get
            {
                return this.UCP_Clone_FieldField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCP_Clone_FieldField, value) != true))
                {
                    this.UCP_Clone_FieldField = value;
                    this.RaisePropertyChanged("UCP_Clone_Field");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TypeField, value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public string NoteDealsColumn
        {
            get
            {
                return this.NoteDealsColumnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoteDealsColumnField, value) != true))
                {
                    this.NoteDealsColumnField = value;
                    this.RaisePropertyChanged("NoteDealsColumn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        public string NoteMasterColumn
        {
            get
            {
                return this.NoteMasterColumnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoteMasterColumnField, value) != true))
                {
                    this.NoteMasterColumnField = value;
                    this.RaisePropertyChanged("NoteMasterColumn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public string SourcingLink
        {
            get
            {
                return this.SourcingLinkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SourcingLinkField, value) != true))
                {
                    this.SourcingLinkField = value;
                    this.RaisePropertyChanged("SourcingLink");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public string Visible
        {
            get
            {
                return this.VisibleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VisibleField, value) != true))
                {
                    this.VisibleField = value;
                    this.RaisePropertyChanged("Visible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public string ReadOnly
        {
            get
            {
                return this.ReadOnlyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReadOnlyField, value) != true))
                {
                    this.ReadOnlyField = value;
                    this.RaisePropertyChanged("ReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 9)]
        public string Mandatory
        {
            get
            {
                return this.MandatoryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MandatoryField, value) != true))
                {
                    this.MandatoryField = value;
                    this.RaisePropertyChanged("Mandatory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public string UCGM_Column_Width
        {
            get
            {
                return this.UCGM_Column_WidthField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCGM_Column_WidthField, value) != true))
                {
                    this.UCGM_Column_WidthField = value;
                    this.RaisePropertyChanged("UCGM_Column_Width");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 11)]
        public string DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true))
                {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public string NoteAccount_Clmn
        {
            get
            {
                return this.NoteAccount_ClmnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoteAccount_ClmnField, value) != true))
                {
                    this.NoteAccount_ClmnField = value;
                    this.RaisePropertyChanged("NoteAccount_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public string NoteOrders_Clmn
        {
            get
            {
                return this.NoteOrders_ClmnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoteOrders_ClmnField, value) != true))
                {
                    this.NoteOrders_ClmnField = value;
                    this.RaisePropertyChanged("NoteOrders_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        public string NoteDealsMisc_Clmn
        {
            get
            {
                return this.NoteDealsMisc_ClmnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoteDealsMisc_ClmnField, value) != true))
                {
                    this.NoteDealsMisc_ClmnField = value;
                    this.RaisePropertyChanged("NoteDealsMisc_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 15)]
        public string UCGM_FLAG_CSV
        {
            get
            {
                return this.UCGM_FLAG_CSVField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCGM_FLAG_CSVField, value) != true))
                {
                    this.UCGM_FLAG_CSVField = value;
                    this.RaisePropertyChanged("UCGM_FLAG_CSV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public string UCGM_Feature1
        {
            get
            {
                return this.UCGM_Feature1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCGM_Feature1Field, value) != true))
                {
                    this.UCGM_Feature1Field = value;
                    this.RaisePropertyChanged("UCGM_Feature1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public string UCGM_Feature2
        {
            get
            {
                return this.UCGM_Feature2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCGM_Feature2Field, value) != true))
                {
                    this.UCGM_Feature2Field = value;
                    this.RaisePropertyChanged("UCGM_Feature2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 18)]
        public string DDVisibility
        {
            get
            {
                return this.DDVisibilityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DDVisibilityField, value) != true))
                {
                    this.DDVisibilityField = value;
                    this.RaisePropertyChanged("DDVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public string DDMandatory
        {
            get
            {
                return this.DDMandatoryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DDMandatoryField, value) != true))
                {
                    this.DDMandatoryField = value;
                    this.RaisePropertyChanged("DDMandatory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 20)]
        public string DDReadOnly
        {
            get
            {
                return this.DDReadOnlyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DDReadOnlyField, value) != true))
                {
                    this.DDReadOnlyField = value;
                    this.RaisePropertyChanged("DDReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 21)]
        public string UCGM_format
        {
            get
            {
                return this.UCGM_formatField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCGM_formatField, value) != true))
                {
                    this.UCGM_formatField = value;
                    this.RaisePropertyChanged("UCGM_format");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #endregion

    #endregion
    #endregion

}
