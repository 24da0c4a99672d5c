#pragma warning disable 1591

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MAPLEContractGetData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
    public class MAPLEContractGetData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string License_PurchasedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_BGField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductsField;
        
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
        public string Active_YN {
            get {
                return this.Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Active_YNField, value) != true)) {
                    this.Active_YNField = value;
                    this.RaisePropertyChanged("Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_AtField, value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string License_Purchased {
            get {
                return this.License_PurchasedField;
            }
            set {
                if ((object.ReferenceEquals(this.License_PurchasedField, value) != true)) {
                    this.License_PurchasedField = value;
                    this.RaisePropertyChanged("License_Purchased");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc2 {
            get {
                return this.Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc2Field, value) != true)) {
                    this.Misc2Field = value;
                    this.RaisePropertyChanged("Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode {
            get {
                return this.ProductCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductCodeField, value) != true)) {
                    this.ProductCodeField = value;
                    this.RaisePropertyChanged("ProductCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_BG {
            get {
                return this.Product_BGField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_BGField, value) != true)) {
                    this.Product_BGField = value;
                    this.RaisePropertyChanged("Product_BG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Template_ID {
            get {
                return this.Product_Template_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_Template_IDField, value) != true)) {
                    this.Product_Template_IDField = value;
                    this.RaisePropertyChanged("Product_Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Products {
            get {
                return this.ProductsField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductsField, value) != true)) {
                    this.ProductsField = value;
                    this.RaisePropertyChanged("Products");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WBPelriVoData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
    public class WBPelriVoData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_FailPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WB_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_InitExpressionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_OutputExpressionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_PathExpressionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_SuccessPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WB_workflow_type_IDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_FailPath {
            get {
                return this.WB_FailPathField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_FailPathField, value) != true)) {
                    this.WB_FailPathField = value;
                    this.RaisePropertyChanged("WB_FailPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WB_Id {
            get {
                return this.WB_IdField;
            }
            set {
                if ((this.WB_IdField.Equals(value) != true)) {
                    this.WB_IdField = value;
                    this.RaisePropertyChanged("WB_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_InitExpression {
            get {
                return this.WB_InitExpressionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_InitExpressionField, value) != true)) {
                    this.WB_InitExpressionField = value;
                    this.RaisePropertyChanged("WB_InitExpression");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_OutputExpression {
            get {
                return this.WB_OutputExpressionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_OutputExpressionField, value) != true)) {
                    this.WB_OutputExpressionField = value;
                    this.RaisePropertyChanged("WB_OutputExpression");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_PathExpression {
            get {
                return this.WB_PathExpressionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_PathExpressionField, value) != true)) {
                    this.WB_PathExpressionField = value;
                    this.RaisePropertyChanged("WB_PathExpression");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_SuccessPath {
            get {
                return this.WB_SuccessPathField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_SuccessPathField, value) != true)) {
                    this.WB_SuccessPathField = value;
                    this.RaisePropertyChanged("WB_SuccessPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WB_workflow_type_ID {
            get {
                return this.WB_workflow_type_IDField;
            }
            set {
                if ((this.WB_workflow_type_IDField.Equals(value) != true)) {
                    this.WB_workflow_type_IDField = value;
                    this.RaisePropertyChanged("WB_workflow_type_ID");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RCADetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
    public class RCADetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Module_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RCA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_LabelField;
        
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
        public string Module_Type {
            get {
                return this.Module_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Module_TypeField, value) != true)) {
                    this.Module_TypeField = value;
                    this.RaisePropertyChanged("Module_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCA_Created_At {
            get {
                return this.RCA_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.RCA_Created_AtField, value) != true)) {
                    this.RCA_Created_AtField = value;
                    this.RaisePropertyChanged("RCA_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCA_Created_By {
            get {
                return this.RCA_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.RCA_Created_ByField, value) != true)) {
                    this.RCA_Created_ByField = value;
                    this.RaisePropertyChanged("RCA_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RCA_ID {
            get {
                return this.RCA_IDField;
            }
            set {
                if ((this.RCA_IDField.Equals(value) != true)) {
                    this.RCA_IDField = value;
                    this.RaisePropertyChanged("RCA_ID");
                }
            }
        }
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModuleType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
    public class ModuleType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Data_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Data_ValueField;
        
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
        public string Data_Type {
            get {
                return this.Data_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Data_TypeField, value) != true)) {
                    this.Data_TypeField = value;
                    this.RaisePropertyChanged("Data_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data_Value {
            get {
                return this.Data_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.Data_ValueField, value) != true)) {
                    this.Data_ValueField = value;
                    this.RaisePropertyChanged("Data_Value");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WFTypeMaster", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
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
        private string WTM_SourceSPField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_SourceSP {
            get {
                return this.WTM_SourceSPField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_SourceSPField, value) != true)) {
                    this.WTM_SourceSPField = value;
                    this.RaisePropertyChanged("WTM_SourceSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueMDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Work" +
        "flow")]
    [System.SerializableAttribute()]
    public class QueueMDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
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
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
