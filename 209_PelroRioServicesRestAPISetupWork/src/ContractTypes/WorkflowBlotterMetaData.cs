namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMeta" +
        "data", IsNullable=true)]
    public class WorkflowBlotterMetaData {
        
        private int wBM_IDField;
        
        private bool wBM_IDFieldSpecified;
        
        private string dNAMEField;
        
        private string tNAMEField;
        
        private string wBM_Target_ValueField;
        
        private string wBM_Blotter_HeaderField;
        
        private string wBM_Format_typeField;
        
        private int wBM_SequenceField;
        
        private bool wBM_SequenceFieldSpecified;
        
        private string wBM_UseForFilterField;
        
        private int wBM_SizeField;
        
        private bool wBM_SizeFieldSpecified;
        
        private string wBM_Active_YNField;
        
        private string wBM_Common_Data_fieldField;
        
        private string wBM_Workflow_sub_typeField;
        
        private string wBM_Workflow_Css_StyleField;
        
        private string wBM_Misc2Field;
        
        private string wBM_Misc3Field;
        
        private long wBM_Checker_idField;
        
        private bool wBM_Checker_idFieldSpecified;
        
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
        public string WBM_Target_Value {
            get {
                return this.wBM_Target_ValueField;
            }
            set {
                this.wBM_Target_ValueField = value;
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
        public string WBM_Format_type {
            get {
                return this.wBM_Format_typeField;
            }
            set {
                this.wBM_Format_typeField = value;
            }
        }
        
        public int WBM_Sequence {
            get {
                return this.wBM_SequenceField;
            }
            set {
                this.wBM_SequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_SequenceSpecified {
            get {
                return this.wBM_SequenceFieldSpecified;
            }
            set {
                this.wBM_SequenceFieldSpecified = value;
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
        
        public int WBM_Size {
            get {
                return this.wBM_SizeField;
            }
            set {
                this.wBM_SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_SizeSpecified {
            get {
                return this.wBM_SizeFieldSpecified;
            }
            set {
                this.wBM_SizeFieldSpecified = value;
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
        public string WBM_Common_Data_field {
            get {
                return this.wBM_Common_Data_fieldField;
            }
            set {
                this.wBM_Common_Data_fieldField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Workflow_Css_Style {
            get {
                return this.wBM_Workflow_Css_StyleField;
            }
            set {
                this.wBM_Workflow_Css_StyleField = value;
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
    }
}
