namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddQueueInput", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workf" +
        "low")]
    [System.SerializableAttribute()]
    public partial class AddQueueInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackButtonEnableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessButtonEnableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Accept_Document_ChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Auto_Docgen_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Default_Queue_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_DisplayOnDashboardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Exceptional_Queue_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Select_Multiple_TokensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SPDataBaseNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Time_MinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdatedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strActiveProcessYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strBackButtonCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strBackFailQField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strBackSPNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strBackSuccessQField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strFailLinkLabelNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strFailQueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strGLAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strNextButtonCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strPendingYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strPermissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strProcessQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strProductNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueueStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strReadOnlyAccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strSQLPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strSchemeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strScreen_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strSuccessLinkLabelNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strSuccessQueueField;
        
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
        public string BackButtonEnable {
            get {
                return this.BackButtonEnableField;
            }
            set {
                if ((object.ReferenceEquals(this.BackButtonEnableField, value) != true)) {
                    this.BackButtonEnableField = value;
                    this.RaisePropertyChanged("BackButtonEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessButtonEnable {
            get {
                return this.ProcessButtonEnableField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessButtonEnableField, value) != true)) {
                    this.ProcessButtonEnableField = value;
                    this.RaisePropertyChanged("ProcessButtonEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Auto_Docgen_YN {
            get {
                return this.QM_Auto_Docgen_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Auto_Docgen_YNField, value) != true)) {
                    this.QM_Auto_Docgen_YNField = value;
                    this.RaisePropertyChanged("QM_Auto_Docgen_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Default_Queue_Type {
            get {
                return this.QM_Default_Queue_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Default_Queue_TypeField, value) != true)) {
                    this.QM_Default_Queue_TypeField = value;
                    this.RaisePropertyChanged("QM_Default_Queue_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_DisplayOnDashboard {
            get {
                return this.QM_DisplayOnDashboardField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_DisplayOnDashboardField, value) != true)) {
                    this.QM_DisplayOnDashboardField = value;
                    this.RaisePropertyChanged("QM_DisplayOnDashboard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Exceptional_Queue_Type {
            get {
                return this.QM_Exceptional_Queue_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Exceptional_Queue_TypeField, value) != true)) {
                    this.QM_Exceptional_Queue_TypeField = value;
                    this.RaisePropertyChanged("QM_Exceptional_Queue_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Priority {
            get {
                return this.QM_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_PriorityField, value) != true)) {
                    this.QM_PriorityField = value;
                    this.RaisePropertyChanged("QM_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SPDataBaseName {
            get {
                return this.SPDataBaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SPDataBaseNameField, value) != true)) {
                    this.SPDataBaseNameField = value;
                    this.RaisePropertyChanged("SPDataBaseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Time_Min {
            get {
                return this.Time_MinField;
            }
            set {
                if ((this.Time_MinField.Equals(value) != true)) {
                    this.Time_MinField = value;
                    this.RaisePropertyChanged("Time_Min");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedAt {
            get {
                return this.UpdatedAtField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdatedAtField, value) != true)) {
                    this.UpdatedAtField = value;
                    this.RaisePropertyChanged("UpdatedAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedBy {
            get {
                return this.UpdatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdatedByField, value) != true)) {
                    this.UpdatedByField = value;
                    this.RaisePropertyChanged("UpdatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strActiveProcessYN {
            get {
                return this.strActiveProcessYNField;
            }
            set {
                if ((object.ReferenceEquals(this.strActiveProcessYNField, value) != true)) {
                    this.strActiveProcessYNField = value;
                    this.RaisePropertyChanged("strActiveProcessYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strBackButtonCaption {
            get {
                return this.strBackButtonCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.strBackButtonCaptionField, value) != true)) {
                    this.strBackButtonCaptionField = value;
                    this.RaisePropertyChanged("strBackButtonCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strBackFailQ {
            get {
                return this.strBackFailQField;
            }
            set {
                if ((object.ReferenceEquals(this.strBackFailQField, value) != true)) {
                    this.strBackFailQField = value;
                    this.RaisePropertyChanged("strBackFailQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strBackSPName {
            get {
                return this.strBackSPNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strBackSPNameField, value) != true)) {
                    this.strBackSPNameField = value;
                    this.RaisePropertyChanged("strBackSPName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strBackSuccessQ {
            get {
                return this.strBackSuccessQField;
            }
            set {
                if ((object.ReferenceEquals(this.strBackSuccessQField, value) != true)) {
                    this.strBackSuccessQField = value;
                    this.RaisePropertyChanged("strBackSuccessQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strFailLinkLabelName {
            get {
                return this.strFailLinkLabelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strFailLinkLabelNameField, value) != true)) {
                    this.strFailLinkLabelNameField = value;
                    this.RaisePropertyChanged("strFailLinkLabelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strFailQueue {
            get {
                return this.strFailQueueField;
            }
            set {
                if ((object.ReferenceEquals(this.strFailQueueField, value) != true)) {
                    this.strFailQueueField = value;
                    this.RaisePropertyChanged("strFailQueue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strGLAccount {
            get {
                return this.strGLAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.strGLAccountField, value) != true)) {
                    this.strGLAccountField = value;
                    this.RaisePropertyChanged("strGLAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strNextButtonCaption {
            get {
                return this.strNextButtonCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.strNextButtonCaptionField, value) != true)) {
                    this.strNextButtonCaptionField = value;
                    this.RaisePropertyChanged("strNextButtonCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strPendingYN {
            get {
                return this.strPendingYNField;
            }
            set {
                if ((object.ReferenceEquals(this.strPendingYNField, value) != true)) {
                    this.strPendingYNField = value;
                    this.RaisePropertyChanged("strPendingYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strPermission {
            get {
                return this.strPermissionField;
            }
            set {
                if ((object.ReferenceEquals(this.strPermissionField, value) != true)) {
                    this.strPermissionField = value;
                    this.RaisePropertyChanged("strPermission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strProcessQuery {
            get {
                return this.strProcessQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.strProcessQueryField, value) != true)) {
                    this.strProcessQueryField = value;
                    this.RaisePropertyChanged("strProcessQuery");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strProductName {
            get {
                return this.strProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strProductNameField, value) != true)) {
                    this.strProductNameField = value;
                    this.RaisePropertyChanged("strProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQCode {
            get {
                return this.strQCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.strQCodeField, value) != true)) {
                    this.strQCodeField = value;
                    this.RaisePropertyChanged("strQCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQId {
            get {
                return this.strQIdField;
            }
            set {
                if ((object.ReferenceEquals(this.strQIdField, value) != true)) {
                    this.strQIdField = value;
                    this.RaisePropertyChanged("strQId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQName {
            get {
                return this.strQNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strQNameField, value) != true)) {
                    this.strQNameField = value;
                    this.RaisePropertyChanged("strQName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueueStatus {
            get {
                return this.strQueueStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueueStatusField, value) != true)) {
                    this.strQueueStatusField = value;
                    this.RaisePropertyChanged("strQueueStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strReadOnlyAccess {
            get {
                return this.strReadOnlyAccessField;
            }
            set {
                if ((object.ReferenceEquals(this.strReadOnlyAccessField, value) != true)) {
                    this.strReadOnlyAccessField = value;
                    this.RaisePropertyChanged("strReadOnlyAccess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strSQLPath {
            get {
                return this.strSQLPathField;
            }
            set {
                if ((object.ReferenceEquals(this.strSQLPathField, value) != true)) {
                    this.strSQLPathField = value;
                    this.RaisePropertyChanged("strSQLPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strSchemeName {
            get {
                return this.strSchemeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strSchemeNameField, value) != true)) {
                    this.strSchemeNameField = value;
                    this.RaisePropertyChanged("strSchemeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strScreen_Caption {
            get {
                return this.strScreen_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.strScreen_CaptionField, value) != true)) {
                    this.strScreen_CaptionField = value;
                    this.RaisePropertyChanged("strScreen_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strSuccessLinkLabelName {
            get {
                return this.strSuccessLinkLabelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strSuccessLinkLabelNameField, value) != true)) {
                    this.strSuccessLinkLabelNameField = value;
                    this.RaisePropertyChanged("strSuccessLinkLabelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strSuccessQueue {
            get {
                return this.strSuccessQueueField;
            }
            set {
                if ((object.ReferenceEquals(this.strSuccessQueueField, value) != true)) {
                    this.strSuccessQueueField = value;
                    this.RaisePropertyChanged("strSuccessQueue");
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
