namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AddQueueInput", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow"
        )]
    public class AddQueueInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="WFTypeMaster", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow"
        )]
    public class WFTypeMaster : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Group_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowButtonsOnWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowOnDashBoardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WF_Column_SpecifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ActiveYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Apply_Date_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WTM_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_Display_seqenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_LastModified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_LastModified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Page_LinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Partner_WorkflowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ShowButtonsOnWFYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ShowOnDashBoardYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Super_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string superTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityID {
            get {
                return this.EntityIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityIDField, value) != true)) {
                    this.EntityIDField = value;
                    this.RaisePropertyChanged("EntityID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Group_ID {
            get {
                return this.Group_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_IDField, value) != true)) {
                    this.Group_IDField = value;
                    this.RaisePropertyChanged("Group_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowButtonsOnWorkflow {
            get {
                return this.ShowButtonsOnWorkflowField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowButtonsOnWorkflowField, value) != true)) {
                    this.ShowButtonsOnWorkflowField = value;
                    this.RaisePropertyChanged("ShowButtonsOnWorkflow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowOnDashBoard {
            get {
                return this.ShowOnDashBoardField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowOnDashBoardField, value) != true)) {
                    this.ShowOnDashBoardField = value;
                    this.RaisePropertyChanged("ShowOnDashBoard");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Column_Specifier {
            get {
                return this.WF_Column_SpecifierField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Column_SpecifierField, value) != true)) {
                    this.WF_Column_SpecifierField = value;
                    this.RaisePropertyChanged("WF_Column_Specifier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_ActiveYN {
            get {
                return this.WTM_ActiveYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ActiveYNField, value) != true)) {
                    this.WTM_ActiveYNField = value;
                    this.RaisePropertyChanged("WTM_ActiveYN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Apply_Date_Filter {
            get {
                return this.WTM_Apply_Date_FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Apply_Date_FilterField, value) != true)) {
                    this.WTM_Apply_Date_FilterField = value;
                    this.RaisePropertyChanged("WTM_Apply_Date_Filter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long WTM_Created_At {
            get {
                return this.WTM_Created_AtField;
            }
            set {
                if ((this.WTM_Created_AtField.Equals(value) != true)) {
                    this.WTM_Created_AtField = value;
                    this.RaisePropertyChanged("WTM_Created_At");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Created_By {
            get {
                return this.WTM_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Created_ByField, value) != true)) {
                    this.WTM_Created_ByField = value;
                    this.RaisePropertyChanged("WTM_Created_By");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_Display_seqence {
            get {
                return this.WTM_Display_seqenceField;
            }
            set {
                if ((this.WTM_Display_seqenceField.Equals(value) != true)) {
                    this.WTM_Display_seqenceField = value;
                    this.RaisePropertyChanged("WTM_Display_seqence");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_LastModified_At {
            get {
                return this.WTM_LastModified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_LastModified_AtField, value) != true)) {
                    this.WTM_LastModified_AtField = value;
                    this.RaisePropertyChanged("WTM_LastModified_At");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_LastModified_By {
            get {
                return this.WTM_LastModified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_LastModified_ByField, value) != true)) {
                    this.WTM_LastModified_ByField = value;
                    this.RaisePropertyChanged("WTM_LastModified_By");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_NAME {
            get {
                return this.WTM_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_NAMEField, value) != true)) {
                    this.WTM_NAMEField = value;
                    this.RaisePropertyChanged("WTM_NAME");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Page_Link {
            get {
                return this.WTM_Page_LinkField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Page_LinkField, value) != true)) {
                    this.WTM_Page_LinkField = value;
                    this.RaisePropertyChanged("WTM_Page_Link");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Partner_Workflows {
            get {
                return this.WTM_Partner_WorkflowsField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Partner_WorkflowsField, value) != true)) {
                    this.WTM_Partner_WorkflowsField = value;
                    this.RaisePropertyChanged("WTM_Partner_Workflows");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_ShowButtonsOnWFYN {
            get {
                return this.WTM_ShowButtonsOnWFYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ShowButtonsOnWFYNField, value) != true)) {
                    this.WTM_ShowButtonsOnWFYNField = value;
                    this.RaisePropertyChanged("WTM_ShowButtonsOnWFYN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_ShowOnDashBoardYN {
            get {
                return this.WTM_ShowOnDashBoardYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ShowOnDashBoardYNField, value) != true)) {
                    this.WTM_ShowOnDashBoardYNField = value;
                    this.RaisePropertyChanged("WTM_ShowOnDashBoardYN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Super_type {
            get {
                return this.WTM_Super_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Super_typeField, value) != true)) {
                    this.WTM_Super_typeField = value;
                    this.RaisePropertyChanged("WTM_Super_type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string superType {
            get {
                return this.superTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.superTypeField, value) != true)) {
                    this.superTypeField = value;
                    this.RaisePropertyChanged("superType");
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
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Workflow_Sequence_Master_MultiEdit", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow"
        )]
    public class Workflow_Sequence_Master_MultiEdit : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string column_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string selection_KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string selection_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string use_as_filterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int wtm_IdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string column_name {
            get {
                return this.column_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.column_nameField, value) != true)) {
                    this.column_nameField = value;
                    this.RaisePropertyChanged("column_name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int display_Priority {
            get {
                return this.display_PriorityField;
            }
            set {
                if ((this.display_PriorityField.Equals(value) != true)) {
                    this.display_PriorityField = value;
                    this.RaisePropertyChanged("display_Priority");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string selection_Key {
            get {
                return this.selection_KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.selection_KeyField, value) != true)) {
                    this.selection_KeyField = value;
                    this.RaisePropertyChanged("selection_Key");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string selection_Level {
            get {
                return this.selection_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.selection_LevelField, value) != true)) {
                    this.selection_LevelField = value;
                    this.RaisePropertyChanged("selection_Level");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string use_as_filter {
            get {
                return this.use_as_filterField;
            }
            set {
                if ((object.ReferenceEquals(this.use_as_filterField, value) != true)) {
                    this.use_as_filterField = value;
                    this.RaisePropertyChanged("use_as_filter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int wtm_Id {
            get {
                return this.wtm_IdField;
            }
            set {
                if ((this.wtm_IdField.Equals(value) != true)) {
                    this.wtm_IdField = value;
                    this.RaisePropertyChanged("wtm_Id");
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
