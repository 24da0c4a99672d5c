namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflowQueueStatistics {
        
        private WorkflowQueueStatistics[] workflowQueueStatisticsField;
        
        [System.Xml.Serialization.XmlElementAttribute("WorkflowQueueStatistics", IsNullable=true)]
        public WorkflowQueueStatistics[] WorkflowQueueStatistics {
            get {
                return this.workflowQueueStatisticsField;
            }
            set {
                this.workflowQueueStatisticsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WorkflowQueueStatistics {
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_TitleField;
        
        private int qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_NameField;
        
        private int countField;
        
        private bool countFieldSpecified;
        
        private string queueChartField;
        
        private string workflowGraphField;
        
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
        
        public int QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IDSpecified {
            get {
                return this.qM_IDFieldSpecified;
            }
            set {
                this.qM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueChart {
            get {
                return this.queueChartField;
            }
            set {
                this.queueChartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WorkflowGraph {
            get {
                return this.workflowGraphField;
            }
            set {
                this.workflowGraphField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflow_Sequence_Master {
        
        private Workflow_Sequence_Master[] workflow_Sequence_MasterField;
        
        [System.Xml.Serialization.XmlElementAttribute("Workflow_Sequence_Master", IsNullable=true)]
        public Workflow_Sequence_Master[] Workflow_Sequence_Master {
            get {
                return this.workflow_Sequence_MasterField;
            }
            set {
                this.workflow_Sequence_MasterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Workflow_Sequence_Master {
        
        private string wSM_Display_PriorityField;
        
        private int wSM_IdField;
        
        private bool wSM_IdFieldSpecified;
        
        private string wSM_Selection_keyField;
        
        private string wSM_Selection_levelField;
        
        private int wSM_Selection_rankField;
        
        private bool wSM_Selection_rankFieldSpecified;
        
        private int wSM_WTM_IDField;
        
        private bool wSM_WTM_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Display_Priority {
            get {
                return this.wSM_Display_PriorityField;
            }
            set {
                this.wSM_Display_PriorityField = value;
            }
        }
        
        public int WSM_Id {
            get {
                return this.wSM_IdField;
            }
            set {
                this.wSM_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_IdSpecified {
            get {
                return this.wSM_IdFieldSpecified;
            }
            set {
                this.wSM_IdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Selection_key {
            get {
                return this.wSM_Selection_keyField;
            }
            set {
                this.wSM_Selection_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Selection_level {
            get {
                return this.wSM_Selection_levelField;
            }
            set {
                this.wSM_Selection_levelField = value;
            }
        }
        
        public int WSM_Selection_rank {
            get {
                return this.wSM_Selection_rankField;
            }
            set {
                this.wSM_Selection_rankField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_Selection_rankSpecified {
            get {
                return this.wSM_Selection_rankFieldSpecified;
            }
            set {
                this.wSM_Selection_rankFieldSpecified = value;
            }
        }
        
        public int WSM_WTM_ID {
            get {
                return this.wSM_WTM_IDField;
            }
            set {
                this.wSM_WTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_WTM_IDSpecified {
            get {
                return this.wSM_WTM_IDFieldSpecified;
            }
            set {
                this.wSM_WTM_IDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflow_Sequence_Master_Checker {
        
        private Workflow_Sequence_Master_Checker[] workflow_Sequence_Master_CheckerField;
        
        [System.Xml.Serialization.XmlElementAttribute("Workflow_Sequence_Master_Checker", IsNullable=true)]
        public Workflow_Sequence_Master_Checker[] Workflow_Sequence_Master_Checker {
            get {
                return this.workflow_Sequence_Master_CheckerField;
            }
            set {
                this.workflow_Sequence_Master_CheckerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Workflow_Sequence_Master_Checker {
        
        private string wSM_ActionField;
        
        private int wSM_Checker_IDField;
        
        private bool wSM_Checker_IDFieldSpecified;
        
        private string wSM_DeletedYNField;
        
        private string wSM_Deleted_AtField;
        
        private string wSM_Deleted_ByField;
        
        private string wSM_Display_PriorityField;
        
        private int wSM_IdField;
        
        private bool wSM_IdFieldSpecified;
        
        private string wSM_RejectedYNField;
        
        private string wSM_Rejected_AtField;
        
        private string wSM_Rejected_ByField;
        
        private string wSM_Requested_ByField;
        
        private string wSM_Selection_keyField;
        
        private string wSM_Selection_levelField;
        
        private string wSM_Selection_rankField;
        
        private string wSM_VerifiedYNField;
        
        private string wSM_Verified_AtField;
        
        private string wSM_Verified_ByField;
        
        private int wSM_WTM_IDField;
        
        private bool wSM_WTM_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Action {
            get {
                return this.wSM_ActionField;
            }
            set {
                this.wSM_ActionField = value;
            }
        }
        
        public int WSM_Checker_ID {
            get {
                return this.wSM_Checker_IDField;
            }
            set {
                this.wSM_Checker_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_Checker_IDSpecified {
            get {
                return this.wSM_Checker_IDFieldSpecified;
            }
            set {
                this.wSM_Checker_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_DeletedYN {
            get {
                return this.wSM_DeletedYNField;
            }
            set {
                this.wSM_DeletedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Deleted_At {
            get {
                return this.wSM_Deleted_AtField;
            }
            set {
                this.wSM_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Deleted_By {
            get {
                return this.wSM_Deleted_ByField;
            }
            set {
                this.wSM_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Display_Priority {
            get {
                return this.wSM_Display_PriorityField;
            }
            set {
                this.wSM_Display_PriorityField = value;
            }
        }
        
        public int WSM_Id {
            get {
                return this.wSM_IdField;
            }
            set {
                this.wSM_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_IdSpecified {
            get {
                return this.wSM_IdFieldSpecified;
            }
            set {
                this.wSM_IdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_RejectedYN {
            get {
                return this.wSM_RejectedYNField;
            }
            set {
                this.wSM_RejectedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Rejected_At {
            get {
                return this.wSM_Rejected_AtField;
            }
            set {
                this.wSM_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Rejected_By {
            get {
                return this.wSM_Rejected_ByField;
            }
            set {
                this.wSM_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Requested_By {
            get {
                return this.wSM_Requested_ByField;
            }
            set {
                this.wSM_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Selection_key {
            get {
                return this.wSM_Selection_keyField;
            }
            set {
                this.wSM_Selection_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Selection_level {
            get {
                return this.wSM_Selection_levelField;
            }
            set {
                this.wSM_Selection_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Selection_rank {
            get {
                return this.wSM_Selection_rankField;
            }
            set {
                this.wSM_Selection_rankField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_VerifiedYN {
            get {
                return this.wSM_VerifiedYNField;
            }
            set {
                this.wSM_VerifiedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Verified_At {
            get {
                return this.wSM_Verified_AtField;
            }
            set {
                this.wSM_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSM_Verified_By {
            get {
                return this.wSM_Verified_ByField;
            }
            set {
                this.wSM_Verified_ByField = value;
            }
        }
        
        public int WSM_WTM_ID {
            get {
                return this.wSM_WTM_IDField;
            }
            set {
                this.wSM_WTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSM_WTM_IDSpecified {
            get {
                return this.wSM_WTM_IDFieldSpecified;
            }
            set {
                this.wSM_WTM_IDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflow_ID_Name_Combo {
        
        private Workflow_ID_Name_Combo[] workflow_ID_Name_ComboField;
        
        [System.Xml.Serialization.XmlElementAttribute("Workflow_ID_Name_Combo", IsNullable=true)]
        public Workflow_ID_Name_Combo[] Workflow_ID_Name_Combo {
            get {
                return this.workflow_ID_Name_ComboField;
            }
            set {
                this.workflow_ID_Name_ComboField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Workflow_ID_Name_Combo {
        
        private string wTM_CodeField;
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_TitleField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Code {
            get {
                return this.wTM_CodeField;
            }
            set {
                this.wTM_CodeField = value;
            }
        }
        
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfUsergrp1 {
        
        private Usergrp1[] usergrp1Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Usergrp1", IsNullable=true)]
        public Usergrp1[] Usergrp1 {
            get {
                return this.usergrp1Field;
            }
            set {
                this.usergrp1Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Usergrp1 {
        
        private string logingrpField;
        
        private string systemNameField;
        
        private string usergrpField;
        
        private string entity_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Logingrp {
            get {
                return this.logingrpField;
            }
            set {
                this.logingrpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Usergrp {
            get {
                return this.usergrpField;
            }
            set {
                this.usergrpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWSS_LoadWorkflow {
        
        private WSS_LoadWorkflow[] wSS_LoadWorkflowField;
        
        [System.Xml.Serialization.XmlElementAttribute("WSS_LoadWorkflow", IsNullable=true)]
        public WSS_LoadWorkflow[] WSS_LoadWorkflow {
            get {
                return this.wSS_LoadWorkflowField;
            }
            set {
                this.wSS_LoadWorkflowField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WSS_LoadWorkflow {
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_TitleField;
        
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfBlotterMetaDataWSS {
        
        private BlotterMetaDataWSS[] blotterMetaDataWSSField;
        
        [System.Xml.Serialization.XmlElementAttribute("BlotterMetaDataWSS", IsNullable=true)]
        public BlotterMetaDataWSS[] BlotterMetaDataWSS {
            get {
                return this.blotterMetaDataWSSField;
            }
            set {
                this.blotterMetaDataWSSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class BlotterMetaDataWSS {
        
        private string sizeField;
        
        private string wBM_Blotter_HeaderField;
        
        private string wBM_Column_Data_typeField;
        
        private string wBM_SequenceField;
        
        private string wBM_Target_ValueField;
        
        private int wSS_Display_PriorityField;
        
        private bool wSS_Display_PriorityFieldSpecified;
        
        private int wSS_WBM_Col_IdField;
        
        private bool wSS_WBM_Col_IdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Blotter_Header {
            get {
                return this.wBM_Blotter_HeaderField;
            }
            set {
                this.wBM_Blotter_HeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Column_Data_type {
            get {
                return this.wBM_Column_Data_typeField;
            }
            set {
                this.wBM_Column_Data_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Sequence {
            get {
                return this.wBM_SequenceField;
            }
            set {
                this.wBM_SequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Target_Value {
            get {
                return this.wBM_Target_ValueField;
            }
            set {
                this.wBM_Target_ValueField = value;
            }
        }
        
        public int WSS_Display_Priority {
            get {
                return this.wSS_Display_PriorityField;
            }
            set {
                this.wSS_Display_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSS_Display_PrioritySpecified {
            get {
                return this.wSS_Display_PriorityFieldSpecified;
            }
            set {
                this.wSS_Display_PriorityFieldSpecified = value;
            }
        }
        
        public int WSS_WBM_Col_Id {
            get {
                return this.wSS_WBM_Col_IdField;
            }
            set {
                this.wSS_WBM_Col_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSS_WBM_Col_IdSpecified {
            get {
                return this.wSS_WBM_Col_IdFieldSpecified;
            }
            set {
                this.wSS_WBM_Col_IdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfBlotterMetaData {
        
        private BlotterMetaData[] blotterMetaDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("BlotterMetaData", IsNullable=true)]
        public BlotterMetaData[] BlotterMetaData {
            get {
                return this.blotterMetaDataField;
            }
            set {
                this.blotterMetaDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class BlotterMetaData {
        
        private string sizeField;
        
        private string wBM_Blotter_HeaderField;
        
        private string wBM_Column_Data_typeField;
        
        private string wBM_SequenceField;
        
        private string wBM_Target_ValueField;
        
        private string wSS_UseForFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Blotter_Header {
            get {
                return this.wBM_Blotter_HeaderField;
            }
            set {
                this.wBM_Blotter_HeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Column_Data_type {
            get {
                return this.wBM_Column_Data_typeField;
            }
            set {
                this.wBM_Column_Data_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Sequence {
            get {
                return this.wBM_SequenceField;
            }
            set {
                this.wBM_SequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Target_Value {
            get {
                return this.wBM_Target_ValueField;
            }
            set {
                this.wBM_Target_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_UseForFilter {
            get {
                return this.wSS_UseForFilterField;
            }
            set {
                this.wSS_UseForFilterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetup_rpt_Workflow_Actions_Time_Stamp {
        
        private Setup_rpt_Workflow_Actions_Time_Stamp[] setup_rpt_Workflow_Actions_Time_StampField;
        
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_Workflow_Actions_Time_Stamp", IsNullable=true)]
        public Setup_rpt_Workflow_Actions_Time_Stamp[] Setup_rpt_Workflow_Actions_Time_Stamp {
            get {
                return this.setup_rpt_Workflow_Actions_Time_StampField;
            }
            set {
                this.setup_rpt_Workflow_Actions_Time_StampField = value;
            }
        }
    }
}
