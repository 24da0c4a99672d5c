namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueBackgroundActions {
        
        private int qBA_IDField;
        
        private bool qBA_IDFieldSpecified;
        
        private long qBA_QM_IDField;
        
        private bool qBA_QM_IDFieldSpecified;
        
        private long qBA_WB_IDField;
        
        private bool qBA_WB_IDFieldSpecified;
        
        private int qBA_Execution_PriorityField;
        
        private bool qBA_Execution_PriorityFieldSpecified;
        
        private string qBA_Execution_constraintField;
        
        public int QBA_ID {
            get {
                return this.qBA_IDField;
            }
            set {
                this.qBA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_IDSpecified {
            get {
                return this.qBA_IDFieldSpecified;
            }
            set {
                this.qBA_IDFieldSpecified = value;
            }
        }
        
        public long QBA_QM_ID {
            get {
                return this.qBA_QM_IDField;
            }
            set {
                this.qBA_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_QM_IDSpecified {
            get {
                return this.qBA_QM_IDFieldSpecified;
            }
            set {
                this.qBA_QM_IDFieldSpecified = value;
            }
        }
        
        public long QBA_WB_ID {
            get {
                return this.qBA_WB_IDField;
            }
            set {
                this.qBA_WB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_WB_IDSpecified {
            get {
                return this.qBA_WB_IDFieldSpecified;
            }
            set {
                this.qBA_WB_IDFieldSpecified = value;
            }
        }
        
        public int QBA_Execution_Priority {
            get {
                return this.qBA_Execution_PriorityField;
            }
            set {
                this.qBA_Execution_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_Execution_PrioritySpecified {
            get {
                return this.qBA_Execution_PriorityFieldSpecified;
            }
            set {
                this.qBA_Execution_PriorityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Execution_constraint {
            get {
                return this.qBA_Execution_constraintField;
            }
            set {
                this.qBA_Execution_constraintField = value;
            }
        }
    }
}
