namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Setup_rpt_WorkflowBlotterMetadata {
        
        private string wTM_TitleField;
        
        private int wBM_IdField;
        
        private bool wBM_IdFieldSpecified;
        
        private int wBM_WTM_IdField;
        
        private bool wBM_WTM_IdFieldSpecified;
        
        private string wBM_Workflow_SubTypeField;
        
        private string wBM_Target_DatabaseField;
        
        private string wBM_Target_ValueField;
        
        private string wBM_Blotter_HeaderField;
        
        private string wBM_Column_Data_TypeField;
        
        private string wBM_Format_TypeField;
        
        private int wBM_SequenceField;
        
        private bool wBM_SequenceFieldSpecified;
        
        private string wBM_UseForFilterField;
        
        private string wBM_Common_Data_FieldField;
        
        private string wBM_Active_YNField;
        
        private string wBM_Misc1Field;
        
        private string wBM_Misc2Field;
        
        private string wBM_Misc3Field;
        
        private string wBM_Misc4Field;
        
        private string wBM_Misc5Field;
        
        private int wBM_SizeField;
        
        private bool wBM_SizeFieldSpecified;
        
        private string wBM_Created_ByField;
        
        private System.DateTime wBM_Created_AtField;
        
        private bool wBM_Created_AtFieldSpecified;
        
        private string wBM_Updated_ByField;
        
        private System.DateTime wBM_Updated_AtField;
        
        private bool wBM_Updated_AtFieldSpecified;
        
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
        public int WBM_Id {
            get {
                return this.wBM_IdField;
            }
            set {
                this.wBM_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_IdSpecified {
            get {
                return this.wBM_IdFieldSpecified;
            }
            set {
                this.wBM_IdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int WBM_WTM_Id {
            get {
                return this.wBM_WTM_IdField;
            }
            set {
                this.wBM_WTM_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_WTM_IdSpecified {
            get {
                return this.wBM_WTM_IdFieldSpecified;
            }
            set {
                this.wBM_WTM_IdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Workflow_SubType {
            get {
                return this.wBM_Workflow_SubTypeField;
            }
            set {
                this.wBM_Workflow_SubTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Target_Database {
            get {
                return this.wBM_Target_DatabaseField;
            }
            set {
                this.wBM_Target_DatabaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Target_Value {
            get {
                return this.wBM_Target_ValueField;
            }
            set {
                this.wBM_Target_ValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Blotter_Header {
            get {
                return this.wBM_Blotter_HeaderField;
            }
            set {
                this.wBM_Blotter_HeaderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Column_Data_Type {
            get {
                return this.wBM_Column_Data_TypeField;
            }
            set {
                this.wBM_Column_Data_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Format_Type {
            get {
                return this.wBM_Format_TypeField;
            }
            set {
                this.wBM_Format_TypeField = value;
            }
        }
        
        /// <remarks/>
        public int WBM_Sequence {
            get {
                return this.wBM_SequenceField;
            }
            set {
                this.wBM_SequenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_SequenceSpecified {
            get {
                return this.wBM_SequenceFieldSpecified;
            }
            set {
                this.wBM_SequenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_UseForFilter {
            get {
                return this.wBM_UseForFilterField;
            }
            set {
                this.wBM_UseForFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Common_Data_Field {
            get {
                return this.wBM_Common_Data_FieldField;
            }
            set {
                this.wBM_Common_Data_FieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Active_YN {
            get {
                return this.wBM_Active_YNField;
            }
            set {
                this.wBM_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc1 {
            get {
                return this.wBM_Misc1Field;
            }
            set {
                this.wBM_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc2 {
            get {
                return this.wBM_Misc2Field;
            }
            set {
                this.wBM_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc3 {
            get {
                return this.wBM_Misc3Field;
            }
            set {
                this.wBM_Misc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc4 {
            get {
                return this.wBM_Misc4Field;
            }
            set {
                this.wBM_Misc4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc5 {
            get {
                return this.wBM_Misc5Field;
            }
            set {
                this.wBM_Misc5Field = value;
            }
        }
        
        /// <remarks/>
        public int WBM_Size {
            get {
                return this.wBM_SizeField;
            }
            set {
                this.wBM_SizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_SizeSpecified {
            get {
                return this.wBM_SizeFieldSpecified;
            }
            set {
                this.wBM_SizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Created_By {
            get {
                return this.wBM_Created_ByField;
            }
            set {
                this.wBM_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime WBM_Created_At {
            get {
                return this.wBM_Created_AtField;
            }
            set {
                this.wBM_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Created_AtSpecified {
            get {
                return this.wBM_Created_AtFieldSpecified;
            }
            set {
                this.wBM_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Updated_By {
            get {
                return this.wBM_Updated_ByField;
            }
            set {
                this.wBM_Updated_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime WBM_Updated_At {
            get {
                return this.wBM_Updated_AtField;
            }
            set {
                this.wBM_Updated_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBM_Updated_AtSpecified {
            get {
                return this.wBM_Updated_AtFieldSpecified;
            }
            set {
                this.wBM_Updated_AtFieldSpecified = value;
            }
        }
    }
}
