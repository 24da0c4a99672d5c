namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueBackgroundActions_Checker {
        
        private string qBA_ActionField;
        
        private int qBA_Checker_IDField;
        
        private bool qBA_Checker_IDFieldSpecified;
        
        private string qBA_DeletedYNField;
        
        private string qBA_Deleted_AtField;
        
        private string qBA_Deleted_ByField;
        
        private string qBA_Execution_PriorityField;
        
        private string qBA_Execution_constraintField;
        
        private int qBA_IDField;
        
        private bool qBA_IDFieldSpecified;
        
        private string qBA_QM_IDField;
        
        private string qBA_RejectedYNField;
        
        private string qBA_Rejected_AtField;
        
        private string qBA_Rejected_ByField;
        
        private string qBA_Requested_ByField;
        
        private string qBA_VerifiedYNField;
        
        private string qBA_Verified_AtField;
        
        private string qBA_Verified_ByField;
        
        private string qBA_WB_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Action {
            get {
                return this.qBA_ActionField;
            }
            set {
                this.qBA_ActionField = value;
            }
        }
        
        public int QBA_Checker_ID {
            get {
                return this.qBA_Checker_IDField;
            }
            set {
                this.qBA_Checker_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_Checker_IDSpecified {
            get {
                return this.qBA_Checker_IDFieldSpecified;
            }
            set {
                this.qBA_Checker_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_DeletedYN {
            get {
                return this.qBA_DeletedYNField;
            }
            set {
                this.qBA_DeletedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Deleted_At {
            get {
                return this.qBA_Deleted_AtField;
            }
            set {
                this.qBA_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Deleted_By {
            get {
                return this.qBA_Deleted_ByField;
            }
            set {
                this.qBA_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Execution_Priority {
            get {
                return this.qBA_Execution_PriorityField;
            }
            set {
                this.qBA_Execution_PriorityField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_QM_ID {
            get {
                return this.qBA_QM_IDField;
            }
            set {
                this.qBA_QM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_RejectedYN {
            get {
                return this.qBA_RejectedYNField;
            }
            set {
                this.qBA_RejectedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Rejected_At {
            get {
                return this.qBA_Rejected_AtField;
            }
            set {
                this.qBA_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Rejected_By {
            get {
                return this.qBA_Rejected_ByField;
            }
            set {
                this.qBA_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Requested_By {
            get {
                return this.qBA_Requested_ByField;
            }
            set {
                this.qBA_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_VerifiedYN {
            get {
                return this.qBA_VerifiedYNField;
            }
            set {
                this.qBA_VerifiedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Verified_At {
            get {
                return this.qBA_Verified_AtField;
            }
            set {
                this.qBA_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Verified_By {
            get {
                return this.qBA_Verified_ByField;
            }
            set {
                this.qBA_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_WB_ID {
            get {
                return this.qBA_WB_IDField;
            }
            set {
                this.qBA_WB_IDField = value;
            }
        }
    }
}
