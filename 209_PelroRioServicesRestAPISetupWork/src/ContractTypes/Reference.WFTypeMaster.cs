namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWBPelriVoData {
        
        private WBPelriVoData[] wBPelriVoDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WBPelriVoData", IsNullable=true)]
        public WBPelriVoData[] WBPelriVoData {
            get {
                return this.wBPelriVoDataField;
            }
            set {
                this.wBPelriVoDataField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WBPelriVoData {
        
        private string wB_CaptionField;
        
        private string wB_FailPathField;
        
        private int wB_IdField;
        
        private bool wB_IdFieldSpecified;
        
        private string wB_InitExpressionField;
        
        private string wB_OutputExpressionField;
        
        private string wB_PathExpressionField;
        
        private string wB_SuccessPathField;
        
        private int wB_workflow_type_IDField;
        
        private bool wB_workflow_type_IDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Caption {
            get {
                return this.wB_CaptionField;
            }
            set {
                this.wB_CaptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_FailPath {
            get {
                return this.wB_FailPathField;
            }
            set {
                this.wB_FailPathField = value;
            }
        }
        
        /// <remarks/>
        public int WB_Id {
            get {
                return this.wB_IdField;
            }
            set {
                this.wB_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_IdSpecified {
            get {
                return this.wB_IdFieldSpecified;
            }
            set {
                this.wB_IdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_InitExpression {
            get {
                return this.wB_InitExpressionField;
            }
            set {
                this.wB_InitExpressionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_OutputExpression {
            get {
                return this.wB_OutputExpressionField;
            }
            set {
                this.wB_OutputExpressionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_PathExpression {
            get {
                return this.wB_PathExpressionField;
            }
            set {
                this.wB_PathExpressionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_SuccessPath {
            get {
                return this.wB_SuccessPathField;
            }
            set {
                this.wB_SuccessPathField = value;
            }
        }
        
        /// <remarks/>
        public int WB_workflow_type_ID {
            get {
                return this.wB_workflow_type_IDField;
            }
            set {
                this.wB_workflow_type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_workflow_type_IDSpecified {
            get {
                return this.wB_workflow_type_IDFieldSpecified;
            }
            set {
                this.wB_workflow_type_IDFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfRCADetails {
        
        private RCADetails[] rCADetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RCADetails", IsNullable=true)]
        public RCADetails[] RCADetails {
            get {
                return this.rCADetailsField;
            }
            set {
                this.rCADetailsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class RCADetails {
        
        private string module_TypeField;
        
        private string rCA_Created_AtField;
        
        private string rCA_Created_ByField;
        
        private long rCA_IDField;
        
        private bool rCA_IDFieldSpecified;
        
        private string rCA_LabelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Module_Type {
            get {
                return this.module_TypeField;
            }
            set {
                this.module_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Created_At {
            get {
                return this.rCA_Created_AtField;
            }
            set {
                this.rCA_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Created_By {
            get {
                return this.rCA_Created_ByField;
            }
            set {
                this.rCA_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        public long RCA_ID {
            get {
                return this.rCA_IDField;
            }
            set {
                this.rCA_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RCA_IDSpecified {
            get {
                return this.rCA_IDFieldSpecified;
            }
            set {
                this.rCA_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Label {
            get {
                return this.rCA_LabelField;
            }
            set {
                this.rCA_LabelField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfModuleType {
        
        private ModuleType[] moduleTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ModuleType", IsNullable=true)]
        public ModuleType[] ModuleType {
            get {
                return this.moduleTypeField;
            }
            set {
                this.moduleTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ModuleType {
        
        private string data_TypeField;
        
        private string data_ValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Data_Type {
            get {
                return this.data_TypeField;
            }
            set {
                this.data_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Data_Value {
            get {
                return this.data_ValueField;
            }
            set {
                this.data_ValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWFTypeMaster {
        
        private WFTypeMaster[] wFTypeMasterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WFTypeMaster", IsNullable=true)]
        public WFTypeMaster[] WFTypeMaster {
            get {
                return this.wFTypeMasterField;
            }
            set {
                this.wFTypeMasterField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WFTypeMaster {
        
        private string entityIDField;
        
        private string group_IDField;
        
        private string showButtonsOnWorkflowField;
        
        private string showOnDashBoardField;
        
        private string wF_Column_SpecifierField;
        
        private string wTM_ActiveYNField;
        
        private string wTM_Apply_Date_FilterField;
        
        private string wTM_CodeField;
        
        private long wTM_Created_AtField;
        
        private bool wTM_Created_AtFieldSpecified;
        
        private string wTM_Created_ByField;
        
        private int wTM_Display_seqenceField;
        
        private bool wTM_Display_seqenceFieldSpecified;
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_LastModified_AtField;
        
        private string wTM_LastModified_ByField;
        
        private string wTM_NAMEField;
        
        private string wTM_Page_LinkField;
        
        private string wTM_Partner_WorkflowsField;
        
        private string wTM_ShowButtonsOnWFYNField;
        
        private string wTM_ShowOnDashBoardYNField;
        
        private string wTM_SourceSPField;
        
        private string wTM_Super_typeField;
        
        private string wTM_TitleField;
        
        private string superTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Group_ID {
            get {
                return this.group_IDField;
            }
            set {
                this.group_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowButtonsOnWorkflow {
            get {
                return this.showButtonsOnWorkflowField;
            }
            set {
                this.showButtonsOnWorkflowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowOnDashBoard {
            get {
                return this.showOnDashBoardField;
            }
            set {
                this.showOnDashBoardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_Column_Specifier {
            get {
                return this.wF_Column_SpecifierField;
            }
            set {
                this.wF_Column_SpecifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ActiveYN {
            get {
                return this.wTM_ActiveYNField;
            }
            set {
                this.wTM_ActiveYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Apply_Date_Filter {
            get {
                return this.wTM_Apply_Date_FilterField;
            }
            set {
                this.wTM_Apply_Date_FilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Code {
            get {
                return this.wTM_CodeField;
            }
            set {
                this.wTM_CodeField = value;
            }
        }
        
        /// <remarks/>
        public long WTM_Created_At {
            get {
                return this.wTM_Created_AtField;
            }
            set {
                this.wTM_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_Created_AtSpecified {
            get {
                return this.wTM_Created_AtFieldSpecified;
            }
            set {
                this.wTM_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Created_By {
            get {
                return this.wTM_Created_ByField;
            }
            set {
                this.wTM_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        public int WTM_Display_seqence {
            get {
                return this.wTM_Display_seqenceField;
            }
            set {
                this.wTM_Display_seqenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_Display_seqenceSpecified {
            get {
                return this.wTM_Display_seqenceFieldSpecified;
            }
            set {
                this.wTM_Display_seqenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_LastModified_At {
            get {
                return this.wTM_LastModified_AtField;
            }
            set {
                this.wTM_LastModified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_LastModified_By {
            get {
                return this.wTM_LastModified_ByField;
            }
            set {
                this.wTM_LastModified_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_NAME {
            get {
                return this.wTM_NAMEField;
            }
            set {
                this.wTM_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Page_Link {
            get {
                return this.wTM_Page_LinkField;
            }
            set {
                this.wTM_Page_LinkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Partner_Workflows {
            get {
                return this.wTM_Partner_WorkflowsField;
            }
            set {
                this.wTM_Partner_WorkflowsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ShowButtonsOnWFYN {
            get {
                return this.wTM_ShowButtonsOnWFYNField;
            }
            set {
                this.wTM_ShowButtonsOnWFYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ShowOnDashBoardYN {
            get {
                return this.wTM_ShowOnDashBoardYNField;
            }
            set {
                this.wTM_ShowOnDashBoardYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_SourceSP {
            get {
                return this.wTM_SourceSPField;
            }
            set {
                this.wTM_SourceSPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Super_type {
            get {
                return this.wTM_Super_typeField;
            }
            set {
                this.wTM_Super_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string superType {
            get {
                return this.superTypeField;
            }
            set {
                this.superTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfQueueMDetail {
        
        private QueueMDetail[] queueMDetailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("QueueMDetail", IsNullable=true)]
        public QueueMDetail[] QueueMDetail {
            get {
                return this.queueMDetailField;
            }
            set {
                this.queueMDetailField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class QueueMDetail {
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        /// <remarks/>
        public long ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfButtonMasterDetail {
        
        private ButtonMasterDetail[] buttonMasterDetailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ButtonMasterDetail", IsNullable=true)]
        public ButtonMasterDetail[] ButtonMasterDetail {
            get {
                return this.buttonMasterDetailField;
            }
            set {
                this.buttonMasterDetailField = value;
            }
        }
    }
}
