namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata", IsNullable=true)]
    public class WorkflowBlotterMetaData_Checker {
        
        private string dNAMEField;
        
        private string tNAMEField;
        
        private string wBM_ActionField;
        
        private string wBM_Active_YNField;
        
        private string wBM_Blotter_HeaderField;
        
        private long wBM_Checker_idField;
        
        private bool wBM_Checker_idFieldSpecified;
        
        private string wBM_Common_Data_fieldField;
        
        private string wBM_DeletedYNField;
        
        private System.DateTime wBM_Deleted_AtField;
        
        private bool wBM_Deleted_AtFieldSpecified;
        
        private string wBM_Deleted_ByField;
        
        private string wBM_Format_typeField;
        
        private int wBM_IDField;
        
        private bool wBM_IDFieldSpecified;
        
        private string wBM_Misc1Field;
        
        private string wBM_Misc2Field;
        
        private string wBM_Misc3Field;
        
        private string wBM_RejectedYNField;
        
        private System.DateTime wBM_Rejected_AtField;
        
        private bool wBM_Rejected_AtFieldSpecified;
        
        private string wBM_Rejected_ByField;
        
        private string wBM_Requested_ByField;
        
        private string wBM_SequenceField;
        
        private string wBM_SizeField;
        
        private string wBM_Target_ValueField;
        
        private string wBM_UseForFilterField;
        
        private string wBM_VerifiedYNField;
        
        private System.DateTime wBM_Verified_AtField;
        
        private bool wBM_Verified_AtFieldSpecified;
        
        private string wBM_Verified_ByField;
        
        private string wBM_Workflow_sub_typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DNAME {
            get {
                return this.dNAMEField;
            }
            set {
                this.dNAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TNAME {
            get {
                return this.tNAMEField;
            }
            set {
                this.tNAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Action {
            get {
                return this.wBM_ActionField;
            }
            set {
                this.wBM_ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Active_YN {
            get {
                return this.wBM_Active_YNField;
            }
            set {
                this.wBM_Active_YNField = value;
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
        
        public long WBM_Checker_id {
            get {
                return this.wBM_Checker_idField;
            }
            set {
                this.wBM_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Checker_idSpecified {
            get {
                return this.wBM_Checker_idFieldSpecified;
            }
            set {
                this.wBM_Checker_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Common_Data_field {
            get {
                return this.wBM_Common_Data_fieldField;
            }
            set {
                this.wBM_Common_Data_fieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_DeletedYN {
            get {
                return this.wBM_DeletedYNField;
            }
            set {
                this.wBM_DeletedYNField = value;
            }
        }
        
        public System.DateTime WBM_Deleted_At {
            get {
                return this.wBM_Deleted_AtField;
            }
            set {
                this.wBM_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Deleted_AtSpecified {
            get {
                return this.wBM_Deleted_AtFieldSpecified;
            }
            set {
                this.wBM_Deleted_AtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Deleted_By {
            get {
                return this.wBM_Deleted_ByField;
            }
            set {
                this.wBM_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Format_type {
            get {
                return this.wBM_Format_typeField;
            }
            set {
                this.wBM_Format_typeField = value;
            }
        }
        
        public int WBM_ID {
            get {
                return this.wBM_IDField;
            }
            set {
                this.wBM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_IDSpecified {
            get {
                return this.wBM_IDFieldSpecified;
            }
            set {
                this.wBM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc1 {
            get {
                return this.wBM_Misc1Field;
            }
            set {
                this.wBM_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc2 {
            get {
                return this.wBM_Misc2Field;
            }
            set {
                this.wBM_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc3 {
            get {
                return this.wBM_Misc3Field;
            }
            set {
                this.wBM_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_RejectedYN {
            get {
                return this.wBM_RejectedYNField;
            }
            set {
                this.wBM_RejectedYNField = value;
            }
        }
        
        public System.DateTime WBM_Rejected_At {
            get {
                return this.wBM_Rejected_AtField;
            }
            set {
                this.wBM_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Rejected_AtSpecified {
            get {
                return this.wBM_Rejected_AtFieldSpecified;
            }
            set {
                this.wBM_Rejected_AtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Rejected_By {
            get {
                return this.wBM_Rejected_ByField;
            }
            set {
                this.wBM_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Requested_By {
            get {
                return this.wBM_Requested_ByField;
            }
            set {
                this.wBM_Requested_ByField = value;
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
        public string WBM_Size {
            get {
                return this.wBM_SizeField;
            }
            set {
                this.wBM_SizeField = value;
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
        public string WBM_UseForFilter {
            get {
                return this.wBM_UseForFilterField;
            }
            set {
                this.wBM_UseForFilterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_VerifiedYN {
            get {
                return this.wBM_VerifiedYNField;
            }
            set {
                this.wBM_VerifiedYNField = value;
            }
        }
        
        public System.DateTime WBM_Verified_At {
            get {
                return this.wBM_Verified_AtField;
            }
            set {
                this.wBM_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Verified_AtSpecified {
            get {
                return this.wBM_Verified_AtFieldSpecified;
            }
            set {
                this.wBM_Verified_AtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Verified_By {
            get {
                return this.wBM_Verified_ByField;
            }
            set {
                this.wBM_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Workflow_sub_type {
            get {
                return this.wBM_Workflow_sub_typeField;
            }
            set {
                this.wBM_Workflow_sub_typeField = value;
            }
        }
    }
}
