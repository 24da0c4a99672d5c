namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_WorkfowButtons", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class Setup_rpt_WorkfowButtons : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_Success_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_Fail_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WB_Workflow_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Workflow_Type_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WB_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Enable_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Color_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Visible_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_subtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_type_SecField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_subtype_SecField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_SubtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Display_PopUp_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_PopUpMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_ConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_EditUCPColumnsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionRemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WB_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WB_Modified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Modified_ByField;
        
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
        public int WB_ID {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string WB_Process_Success_Queue_ID {
            get {
                return this.WB_Process_Success_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_Success_Queue_IDField, value) != true)) {
                    this.WB_Process_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("WB_Process_Success_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string WB_Process_Fail_Queue_ID {
            get {
                return this.WB_Process_Fail_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_Fail_Queue_IDField, value) != true)) {
                    this.WB_Process_Fail_Queue_IDField = value;
                    this.RaisePropertyChanged("WB_Process_Fail_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string WB_Active_YN {
            get {
                return this.WB_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Active_YNField, value) != true)) {
                    this.WB_Active_YNField = value;
                    this.RaisePropertyChanged("WB_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int WB_Workflow_Type_ID {
            get {
                return this.WB_Workflow_Type_IDField;
            }
            set {
                if ((this.WB_Workflow_Type_IDField.Equals(value) != true)) {
                    this.WB_Workflow_Type_IDField = value;
                    this.RaisePropertyChanged("WB_Workflow_Type_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string WB_Workflow_Type_Code {
            get {
                return this.WB_Workflow_Type_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Workflow_Type_CodeField, value) != true)) {
                    this.WB_Workflow_Type_CodeField = value;
                    this.RaisePropertyChanged("WB_Workflow_Type_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int WB_Display_Priority {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string WB_Enable_YN {
            get {
                return this.WB_Enable_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Enable_YNField, value) != true)) {
                    this.WB_Enable_YNField = value;
                    this.RaisePropertyChanged("WB_Enable_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string WB_Color_YN {
            get {
                return this.WB_Color_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Color_YNField, value) != true)) {
                    this.WB_Color_YNField = value;
                    this.RaisePropertyChanged("WB_Color_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string WB_Visible_YN {
            get {
                return this.WB_Visible_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Visible_YNField, value) != true)) {
                    this.WB_Visible_YNField = value;
                    this.RaisePropertyChanged("WB_Visible_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string WB_execution_object_type {
            get {
                return this.WB_execution_object_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_typeField, value) != true)) {
                    this.WB_execution_object_typeField = value;
                    this.RaisePropertyChanged("WB_execution_object_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string WB_execution_object_type_Sec {
            get {
                return this.WB_execution_object_type_SecField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_type_SecField, value) != true)) {
                    this.WB_execution_object_type_SecField = value;
                    this.RaisePropertyChanged("WB_execution_object_type_Sec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="WB_execution_object_subtype_Sec ", Order=16)]
        public string WB_execution_object_subtype_Sec {
            get {
                return this.WB_execution_object_subtype_SecField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_subtype_SecField, value) != true)) {
                    this.WB_execution_object_subtype_SecField = value;
                    this.RaisePropertyChanged("WB_execution_object_subtype_Sec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string WB_Subtype {
            get {
                return this.WB_SubtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_SubtypeField, value) != true)) {
                    this.WB_SubtypeField = value;
                    this.RaisePropertyChanged("WB_Subtype");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="WB_Remark1 ", Order=18)]
        public string WB_Remark1 {
            get {
                return this.WB_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark1Field, value) != true)) {
                    this.WB_Remark1Field = value;
                    this.RaisePropertyChanged("WB_Remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string WB_Remark2 {
            get {
                return this.WB_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark2Field, value) != true)) {
                    this.WB_Remark2Field = value;
                    this.RaisePropertyChanged("WB_Remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string WB_Remark3 {
            get {
                return this.WB_Remark3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark3Field, value) != true)) {
                    this.WB_Remark3Field = value;
                    this.RaisePropertyChanged("WB_Remark3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string WB_Remark4 {
            get {
                return this.WB_Remark4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark4Field, value) != true)) {
                    this.WB_Remark4Field = value;
                    this.RaisePropertyChanged("WB_Remark4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string WB_Remark5 {
            get {
                return this.WB_Remark5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark5Field, value) != true)) {
                    this.WB_Remark5Field = value;
                    this.RaisePropertyChanged("WB_Remark5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string WB_Misc1 {
            get {
                return this.WB_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc1Field, value) != true)) {
                    this.WB_Misc1Field = value;
                    this.RaisePropertyChanged("WB_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string WB_Misc2 {
            get {
                return this.WB_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc2Field, value) != true)) {
                    this.WB_Misc2Field = value;
                    this.RaisePropertyChanged("WB_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string WB_Misc3 {
            get {
                return this.WB_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc3Field, value) != true)) {
                    this.WB_Misc3Field = value;
                    this.RaisePropertyChanged("WB_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string WB_Misc4 {
            get {
                return this.WB_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc4Field, value) != true)) {
                    this.WB_Misc4Field = value;
                    this.RaisePropertyChanged("WB_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string WB_Misc5 {
            get {
                return this.WB_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc5Field, value) != true)) {
                    this.WB_Misc5Field = value;
                    this.RaisePropertyChanged("WB_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string WB_Display_PopUp_YN {
            get {
                return this.WB_Display_PopUp_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Display_PopUp_YNField, value) != true)) {
                    this.WB_Display_PopUp_YNField = value;
                    this.RaisePropertyChanged("WB_Display_PopUp_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string WB_PopUpMessage {
            get {
                return this.WB_PopUpMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_PopUpMessageField, value) != true)) {
                    this.WB_PopUpMessageField = value;
                    this.RaisePropertyChanged("WB_PopUpMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string WB_Condition {
            get {
                return this.WB_ConditionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_ConditionField, value) != true)) {
                    this.WB_ConditionField = value;
                    this.RaisePropertyChanged("WB_Condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string WB_EditUCPColumns {
            get {
                return this.WB_EditUCPColumnsField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_EditUCPColumnsField, value) != true)) {
                    this.WB_EditUCPColumnsField = value;
                    this.RaisePropertyChanged("WB_EditUCPColumns");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string WB_UDFCondition {
            get {
                return this.WB_UDFConditionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_UDFConditionField, value) != true)) {
                    this.WB_UDFConditionField = value;
                    this.RaisePropertyChanged("WB_UDFCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string WB_UDFConditionRemark {
            get {
                return this.WB_UDFConditionRemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_UDFConditionRemarkField, value) != true)) {
                    this.WB_UDFConditionRemarkField = value;
                    this.RaisePropertyChanged("WB_UDFConditionRemark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public System.DateTime WB_Created_At {
            get {
                return this.WB_Created_AtField;
            }
            set {
                if ((this.WB_Created_AtField.Equals(value) != true)) {
                    this.WB_Created_AtField = value;
                    this.RaisePropertyChanged("WB_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string WB_Created_By {
            get {
                return this.WB_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Created_ByField, value) != true)) {
                    this.WB_Created_ByField = value;
                    this.RaisePropertyChanged("WB_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public System.DateTime WB_Modified_At {
            get {
                return this.WB_Modified_AtField;
            }
            set {
                if ((this.WB_Modified_AtField.Equals(value) != true)) {
                    this.WB_Modified_AtField = value;
                    this.RaisePropertyChanged("WB_Modified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string WB_Modified_By {
            get {
                return this.WB_Modified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Modified_ByField, value) != true)) {
                    this.WB_Modified_ByField = value;
                    this.RaisePropertyChanged("WB_Modified_By");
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
