namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfAllowedQueueDetails {
        
        private AllowedQueueDetails[] allowedQueueDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("AllowedQueueDetails", IsNullable=true)]
        public AllowedQueueDetails[] AllowedQueueDetails {
            get {
                return this.allowedQueueDetailsField;
            }
            set {
                this.allowedQueueDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class AllowedQueueDetails {
        
        private long qCS_Allowed_Queue_IDField;
        
        private bool qCS_Allowed_Queue_IDFieldSpecified;
        
        private long qCS_IDField;
        
        private bool qCS_IDFieldSpecified;
        
        private long qCS_Queue_IDField;
        
        private bool qCS_Queue_IDFieldSpecified;
        
        private long qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_NameField;
        
        private string workflowTypeTitleField;
        
        public long QCS_Allowed_Queue_ID {
            get {
                return this.qCS_Allowed_Queue_IDField;
            }
            set {
                this.qCS_Allowed_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QCS_Allowed_Queue_IDSpecified {
            get {
                return this.qCS_Allowed_Queue_IDFieldSpecified;
            }
            set {
                this.qCS_Allowed_Queue_IDFieldSpecified = value;
            }
        }
        
        public long QCS_ID {
            get {
                return this.qCS_IDField;
            }
            set {
                this.qCS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QCS_IDSpecified {
            get {
                return this.qCS_IDFieldSpecified;
            }
            set {
                this.qCS_IDFieldSpecified = value;
            }
        }
        
        public long QCS_Queue_ID {
            get {
                return this.qCS_Queue_IDField;
            }
            set {
                this.qCS_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QCS_Queue_IDSpecified {
            get {
                return this.qCS_Queue_IDFieldSpecified;
            }
            set {
                this.qCS_Queue_IDFieldSpecified = value;
            }
        }
        
        public long QM_ID {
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WorkflowTypeTitle {
            get {
                return this.workflowTypeTitleField;
            }
            set {
                this.workflowTypeTitleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueueDetails_Checker {
        
        private QueueDetails_Checker[] queueDetails_CheckerField;
        
        [System.Xml.Serialization.XmlElementAttribute("QueueDetails_Checker", IsNullable=true)]
        public QueueDetails_Checker[] QueueDetails_Checker {
            get {
                return this.queueDetails_CheckerField;
            }
            set {
                this.queueDetails_CheckerField = value;
            }
        }
    }
}
