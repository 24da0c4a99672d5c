namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class SetUp_Report_Workflow_Button_User_Group_Map {
        
        private System.DateTime bUG_Created_AtField;
        
        private bool bUG_Created_AtFieldSpecified;
        
        private string bUG_Created_ByField;
        
        private string bUG_Group_IDField;
        
        private int bUG_IDField;
        
        private bool bUG_IDFieldSpecified;
        
        private string bUG_Misc1Field;
        
        private string bUG_Misc2Field;
        
        private string bUG_Misc3Field;
        
        private int bUG_Misc4_IntField;
        
        private bool bUG_Misc4_IntFieldSpecified;
        
        private int bUG_Misc5_IntField;
        
        private bool bUG_Misc5_IntFieldSpecified;
        
        private string wB_CaptionField;
        
        private string wB_Workflow_Type_CodeField;
        
        private string wTM_TitleField;

        /// <remarks/>
        public System.DateTime BUG_Created_At {
            get {
                return this.bUG_Created_AtField;
            }
            set {
                this.bUG_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BUG_Created_AtSpecified {
            get {
                return this.bUG_Created_AtFieldSpecified;
            }
            set {
                this.bUG_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Created_By {
            get {
                return this.bUG_Created_ByField;
            }
            set {
                this.bUG_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Group_ID {
            get {
                return this.bUG_Group_IDField;
            }
            set {
                this.bUG_Group_IDField = value;
            }
        }
        
        /// <remarks/>
        public int BUG_ID {
            get {
                return this.bUG_IDField;
            }
            set {
                this.bUG_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BUG_IDSpecified {
            get {
                return this.bUG_IDFieldSpecified;
            }
            set {
                this.bUG_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Misc1 {
            get {
                return this.bUG_Misc1Field;
            }
            set {
                this.bUG_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Misc2 {
            get {
                return this.bUG_Misc2Field;
            }
            set {
                this.bUG_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Misc3 {
            get {
                return this.bUG_Misc3Field;
            }
            set {
                this.bUG_Misc3Field = value;
            }
        }
        
        /// <remarks/>
        public int BUG_Misc4_Int {
            get {
                return this.bUG_Misc4_IntField;
            }
            set {
                this.bUG_Misc4_IntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BUG_Misc4_IntSpecified {
            get {
                return this.bUG_Misc4_IntFieldSpecified;
            }
            set {
                this.bUG_Misc4_IntFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int BUG_Misc5_Int {
            get {
                return this.bUG_Misc5_IntField;
            }
            set {
                this.bUG_Misc5_IntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BUG_Misc5_IntSpecified {
            get {
                return this.bUG_Misc5_IntFieldSpecified;
            }
            set {
                this.bUG_Misc5_IntFieldSpecified = value;
            }
        }
        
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
        public string WB_Workflow_Type_Code {
            get {
                return this.wB_Workflow_Type_CodeField;
            }
            set {
                this.wB_Workflow_Type_CodeField = value;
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
    }
}
