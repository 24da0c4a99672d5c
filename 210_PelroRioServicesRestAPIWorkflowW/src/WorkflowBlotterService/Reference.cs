#pragma warning disable 1591

namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Filter", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class Filter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string allEntityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool bAllField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool bShowBothField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool bShowParentTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double lEntity_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long parentTokenIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sBackSucessQueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sBookField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sCustomerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sFromDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sProductIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sProduct_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sProduct_Doc_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sQueueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sRmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sSchemeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sScheme_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sTemplateIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sToDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sTokenToSearchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sWorkFlowTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sWorkFlowTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sWorkflowSuperTypeField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string allEntity {
            get {
                return this.allEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.allEntityField, value) != true)) {
                    this.allEntityField = value;
                    this.RaisePropertyChanged("allEntity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bAll {
            get {
                return this.bAllField;
            }
            set {
                if ((this.bAllField.Equals(value) != true)) {
                    this.bAllField = value;
                    this.RaisePropertyChanged("bAll");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bShowBoth {
            get {
                return this.bShowBothField;
            }
            set {
                if ((this.bShowBothField.Equals(value) != true)) {
                    this.bShowBothField = value;
                    this.RaisePropertyChanged("bShowBoth");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bShowParentToken {
            get {
                return this.bShowParentTokenField;
            }
            set {
                if ((this.bShowParentTokenField.Equals(value) != true)) {
                    this.bShowParentTokenField = value;
                    this.RaisePropertyChanged("bShowParentToken");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double lEntity_Id {
            get {
                return this.lEntity_IdField;
            }
            set {
                if ((this.lEntity_IdField.Equals(value) != true)) {
                    this.lEntity_IdField = value;
                    this.RaisePropertyChanged("lEntity_Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long parentTokenId {
            get {
                return this.parentTokenIdField;
            }
            set {
                if ((this.parentTokenIdField.Equals(value) != true)) {
                    this.parentTokenIdField = value;
                    this.RaisePropertyChanged("parentTokenId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sBackSucessQueue {
            get {
                return this.sBackSucessQueueField;
            }
            set {
                if ((object.ReferenceEquals(this.sBackSucessQueueField, value) != true)) {
                    this.sBackSucessQueueField = value;
                    this.RaisePropertyChanged("sBackSucessQueue");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sBook {
            get {
                return this.sBookField;
            }
            set {
                if ((object.ReferenceEquals(this.sBookField, value) != true)) {
                    this.sBookField = value;
                    this.RaisePropertyChanged("sBook");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sCustomerId {
            get {
                return this.sCustomerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sCustomerIdField, value) != true)) {
                    this.sCustomerIdField = value;
                    this.RaisePropertyChanged("sCustomerId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sEvent {
            get {
                return this.sEventField;
            }
            set {
                if ((object.ReferenceEquals(this.sEventField, value) != true)) {
                    this.sEventField = value;
                    this.RaisePropertyChanged("sEvent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sFromDate {
            get {
                return this.sFromDateField;
            }
            set {
                if ((object.ReferenceEquals(this.sFromDateField, value) != true)) {
                    this.sFromDateField = value;
                    this.RaisePropertyChanged("sFromDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProductId {
            get {
                return this.sProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sProductIdField, value) != true)) {
                    this.sProductIdField = value;
                    this.RaisePropertyChanged("sProductId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProduct_Code {
            get {
                return this.sProduct_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.sProduct_CodeField, value) != true)) {
                    this.sProduct_CodeField = value;
                    this.RaisePropertyChanged("sProduct_Code");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProduct_Doc_Type {
            get {
                return this.sProduct_Doc_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.sProduct_Doc_TypeField, value) != true)) {
                    this.sProduct_Doc_TypeField = value;
                    this.RaisePropertyChanged("sProduct_Doc_Type");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sQueueId {
            get {
                return this.sQueueIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sQueueIdField, value) != true)) {
                    this.sQueueIdField = value;
                    this.RaisePropertyChanged("sQueueId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sRm {
            get {
                return this.sRmField;
            }
            set {
                if ((object.ReferenceEquals(this.sRmField, value) != true)) {
                    this.sRmField = value;
                    this.RaisePropertyChanged("sRm");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sScheme {
            get {
                return this.sSchemeField;
            }
            set {
                if ((object.ReferenceEquals(this.sSchemeField, value) != true)) {
                    this.sSchemeField = value;
                    this.RaisePropertyChanged("sScheme");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sScheme_Code {
            get {
                return this.sScheme_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.sScheme_CodeField, value) != true)) {
                    this.sScheme_CodeField = value;
                    this.RaisePropertyChanged("sScheme_Code");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTemplateId {
            get {
                return this.sTemplateIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sTemplateIdField, value) != true)) {
                    this.sTemplateIdField = value;
                    this.RaisePropertyChanged("sTemplateId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sToDate {
            get {
                return this.sToDateField;
            }
            set {
                if ((object.ReferenceEquals(this.sToDateField, value) != true)) {
                    this.sToDateField = value;
                    this.RaisePropertyChanged("sToDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTokenToSearch {
            get {
                return this.sTokenToSearchField;
            }
            set {
                if ((object.ReferenceEquals(this.sTokenToSearchField, value) != true)) {
                    this.sTokenToSearchField = value;
                    this.RaisePropertyChanged("sTokenToSearch");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkFlowType {
            get {
                return this.sWorkFlowTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.sWorkFlowTypeField, value) != true)) {
                    this.sWorkFlowTypeField = value;
                    this.RaisePropertyChanged("sWorkFlowType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkFlowTypeId {
            get {
                return this.sWorkFlowTypeIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sWorkFlowTypeIdField, value) != true)) {
                    this.sWorkFlowTypeIdField = value;
                    this.RaisePropertyChanged("sWorkFlowTypeId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkflowSuperType {
            get {
                return this.sWorkflowSuperTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.sWorkflowSuperTypeField, value) != true)) {
                    this.sWorkflowSuperTypeField = value;
                    this.RaisePropertyChanged("sWorkflowSuperType");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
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
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class QueueDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Display_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Screen_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessBtnCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackBtnCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Process_Button_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Back_Button_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_Back_Success_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Select_Multiple_TokensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Accept_Document_ChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TokenCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Queue_ColourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Queue_ForecolorField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Display_Name {
            get {
                return this.Display_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Display_NameField, value) != true)) {
                    this.Display_NameField = value;
                    this.RaisePropertyChanged("Display_Name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_ID {
            get {
                return this.QM_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_IDField, value) != true)) {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Screen_Caption {
            get {
                return this.QM_Screen_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Screen_CaptionField, value) != true)) {
                    this.QM_Screen_CaptionField = value;
                    this.RaisePropertyChanged("QM_Screen_Caption");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ProcessBtnCaption {
            get {
                return this.ProcessBtnCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessBtnCaptionField, value) != true)) {
                    this.ProcessBtnCaptionField = value;
                    this.RaisePropertyChanged("ProcessBtnCaption");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string BackBtnCaption {
            get {
                return this.BackBtnCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.BackBtnCaptionField, value) != true)) {
                    this.BackBtnCaptionField = value;
                    this.RaisePropertyChanged("BackBtnCaption");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string QM_Process_Button_Enabled_YN {
            get {
                return this.QM_Process_Button_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Process_Button_Enabled_YNField, value) != true)) {
                    this.QM_Process_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_Process_Button_Enabled_YN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string QM_Back_Button_Enabled_YN {
            get {
                return this.QM_Back_Button_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Back_Button_Enabled_YNField, value) != true)) {
                    this.QM_Back_Button_Enabled_YNField = value;
                    this.RaisePropertyChanged("QM_Back_Button_Enabled_YN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public long QM_Back_Success_Queue {
            get {
                return this.QM_Back_Success_QueueField;
            }
            set {
                if ((this.QM_Back_Success_QueueField.Equals(value) != true)) {
                    this.QM_Back_Success_QueueField = value;
                    this.RaisePropertyChanged("QM_Back_Success_Queue");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string QM_Select_Multiple_Tokens {
            get {
                return this.QM_Select_Multiple_TokensField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Select_Multiple_TokensField, value) != true)) {
                    this.QM_Select_Multiple_TokensField = value;
                    this.RaisePropertyChanged("QM_Select_Multiple_Tokens");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string QM_Accept_Document_Changes {
            get {
                return this.QM_Accept_Document_ChangesField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Accept_Document_ChangesField, value) != true)) {
                    this.QM_Accept_Document_ChangesField = value;
                    this.RaisePropertyChanged("QM_Accept_Document_Changes");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public long QM_Priority {
            get {
                return this.QM_PriorityField;
            }
            set {
                if ((this.QM_PriorityField.Equals(value) != true)) {
                    this.QM_PriorityField = value;
                    this.RaisePropertyChanged("QM_Priority");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public long TokenCount {
            get {
                return this.TokenCountField;
            }
            set {
                if ((this.TokenCountField.Equals(value) != true)) {
                    this.TokenCountField = value;
                    this.RaisePropertyChanged("TokenCount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public long Queue_Colour {
            get {
                return this.Queue_ColourField;
            }
            set {
                if ((this.Queue_ColourField.Equals(value) != true)) {
                    this.Queue_ColourField = value;
                    this.RaisePropertyChanged("Queue_Colour");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public long Queue_Forecolor {
            get {
                return this.Queue_ForecolorField;
            }
            set {
                if ((this.Queue_ForecolorField.Equals(value) != true)) {
                    this.Queue_ForecolorField = value;
                    this.RaisePropertyChanged("Queue_Forecolor");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class ButtonDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcceptDocChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char QBM_Enabled_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBM_WB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char VisibleYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WB_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_SubTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_subtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_type_secField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcceptDocChanges {
            get {
                return this.AcceptDocChangesField;
            }
            set {
                if ((object.ReferenceEquals(this.AcceptDocChangesField, value) != true)) {
                    this.AcceptDocChangesField = value;
                    this.RaisePropertyChanged("AcceptDocChanges");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                if ((object.ReferenceEquals(this.ColorField, value) != true)) {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FormName {
            get {
                return this.FormNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FormNameField, value) != true)) {
                    this.FormNameField = value;
                    this.RaisePropertyChanged("FormName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MODE {
            get {
                return this.MODEField;
            }
            set {
                if ((object.ReferenceEquals(this.MODEField, value) != true)) {
                    this.MODEField = value;
                    this.RaisePropertyChanged("MODE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char QBM_Enabled_YN {
            get {
                return this.QBM_Enabled_YNField;
            }
            set {
                if ((this.QBM_Enabled_YNField.Equals(value) != true)) {
                    this.QBM_Enabled_YNField = value;
                    this.RaisePropertyChanged("QBM_Enabled_YN");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_WB_ID {
            get {
                return this.QBM_WB_IDField;
            }
            set {
                if ((this.QBM_WB_IDField.Equals(value) != true)) {
                    this.QBM_WB_IDField = value;
                    this.RaisePropertyChanged("QBM_WB_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char VisibleYN {
            get {
                return this.VisibleYNField;
            }
            set {
                if ((this.VisibleYNField.Equals(value) != true)) {
                    this.VisibleYNField = value;
                    this.RaisePropertyChanged("VisibleYN");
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
        public long WB_Display_Priority {
            get {
                return this.WB_Display_PriorityField;
            }
            set {
                if ((this.WB_Display_PriorityField.Equals(value) != true)) {
                    this.WB_Display_PriorityField = value;
                    this.RaisePropertyChanged("WB_Display_Priority");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WB_ID {
            get {
                return this.WB_IDField;
            }
            set {
                if ((this.WB_IDField.Equals(value) != true)) {
                    this.WB_IDField = value;
                    this.RaisePropertyChanged("WB_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Process_SP_Name {
            get {
                return this.WB_Process_SP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_SP_NameField, value) != true)) {
                    this.WB_Process_SP_NameField = value;
                    this.RaisePropertyChanged("WB_Process_SP_Name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_SubType {
            get {
                return this.WB_SubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_SubTypeField, value) != true)) {
                    this.WB_SubTypeField = value;
                    this.RaisePropertyChanged("WB_SubType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_subtype {
            get {
                return this.WB_execution_object_subtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_subtypeField, value) != true)) {
                    this.WB_execution_object_subtypeField = value;
                    this.RaisePropertyChanged("WB_execution_object_subtype");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_type_sec {
            get {
                return this.WB_execution_object_type_secField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_type_secField, value) != true)) {
                    this.WB_execution_object_type_secField = value;
                    this.RaisePropertyChanged("WB_execution_object_type_sec");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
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
    [System.Runtime.Serialization.DataContractAttribute(Name="MenuDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    public class MenuDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ButtonIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DisplaySequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_LabelField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ButtonID {
            get {
                return this.ButtonIDField;
            }
            set {
                if ((this.ButtonIDField.Equals(value) != true)) {
                    this.ButtonIDField = value;
                    this.RaisePropertyChanged("ButtonID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DisplaySequence {
            get {
                return this.DisplaySequenceField;
            }
            set {
                if ((this.DisplaySequenceField.Equals(value) != true)) {
                    this.DisplaySequenceField = value;
                    this.RaisePropertyChanged("DisplaySequence");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FunctionName {
            get {
                return this.FunctionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionNameField, value) != true)) {
                    this.FunctionNameField = value;
                    this.RaisePropertyChanged("FunctionName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MODE {
            get {
                return this.MODEField;
            }
            set {
                if ((object.ReferenceEquals(this.MODEField, value) != true)) {
                    this.MODEField = value;
                    this.RaisePropertyChanged("MODE");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
