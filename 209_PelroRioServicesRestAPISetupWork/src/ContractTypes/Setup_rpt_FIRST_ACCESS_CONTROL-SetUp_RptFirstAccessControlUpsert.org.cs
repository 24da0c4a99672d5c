namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Setup_rpt_First_Access_Control {
        
        private string aT_CodeField;
        
        private string aT_LongNameField;
        
        private int fAC_Access_Type_IDField;
        
        private bool fAC_Access_Type_IDFieldSpecified;
        
        private System.DateTime fAC_Created_AtField;
        
        private bool fAC_Created_AtFieldSpecified;
        
        private int fAC_IDField;
        
        private bool fAC_IDFieldSpecified;
        
        private string fAC_Misc1Field;
        
        private int fAC_Misc1_intField;
        
        private bool fAC_Misc1_intFieldSpecified;
        
        private string fAC_Misc2Field;
        
        private int fAC_Misc2_intField;
        
        private bool fAC_Misc2_intFieldSpecified;
        
        private int fAC_Misc3_intField;
        
        private bool fAC_Misc3_intFieldSpecified;
        
        private string fAC_Misc4Field;
        
        private int fAC_Misc4_intField;
        
        private bool fAC_Misc4_intFieldSpecified;
        
        private string fAC_ViewField;
        
        private int fAC_WTM_idField;
        
        private bool fAC_WTM_idFieldSpecified;
        
        private string fAC_login_GroupField;
        
        private string fAc_Created_ByField;
        
        private string fAc_Misc3Field;
        
        private string wTM_TitleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Code {
            get {
                return this.aT_CodeField;
            }
            set {
                this.aT_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_LongName {
            get {
                return this.aT_LongNameField;
            }
            set {
                this.aT_LongNameField = value;
            }
        }
        
        /// <remarks/>
        public int FAC_Access_Type_ID {
            get {
                return this.fAC_Access_Type_IDField;
            }
            set {
                this.fAC_Access_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Access_Type_IDSpecified {
            get {
                return this.fAC_Access_Type_IDFieldSpecified;
            }
            set {
                this.fAC_Access_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FAC_Created_At {
            get {
                return this.fAC_Created_AtField;
            }
            set {
                this.fAC_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Created_AtSpecified {
            get {
                return this.fAC_Created_AtFieldSpecified;
            }
            set {
                this.fAC_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int FAC_ID {
            get {
                return this.fAC_IDField;
            }
            set {
                this.fAC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_IDSpecified {
            get {
                return this.fAC_IDFieldSpecified;
            }
            set {
                this.fAC_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Misc1 {
            get {
                return this.fAC_Misc1Field;
            }
            set {
                this.fAC_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        public int FAC_Misc1_int {
            get {
                return this.fAC_Misc1_intField;
            }
            set {
                this.fAC_Misc1_intField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Misc1_intSpecified {
            get {
                return this.fAC_Misc1_intFieldSpecified;
            }
            set {
                this.fAC_Misc1_intFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Misc2 {
            get {
                return this.fAC_Misc2Field;
            }
            set {
                this.fAC_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        public int FAC_Misc2_int {
            get {
                return this.fAC_Misc2_intField;
            }
            set {
                this.fAC_Misc2_intField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Misc2_intSpecified {
            get {
                return this.fAC_Misc2_intFieldSpecified;
            }
            set {
                this.fAC_Misc2_intFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int FAC_Misc3_int {
            get {
                return this.fAC_Misc3_intField;
            }
            set {
                this.fAC_Misc3_intField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Misc3_intSpecified {
            get {
                return this.fAC_Misc3_intFieldSpecified;
            }
            set {
                this.fAC_Misc3_intFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_Misc4 {
            get {
                return this.fAC_Misc4Field;
            }
            set {
                this.fAC_Misc4Field = value;
            }
        }
        
        /// <remarks/>
        public int FAC_Misc4_int {
            get {
                return this.fAC_Misc4_intField;
            }
            set {
                this.fAC_Misc4_intField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_Misc4_intSpecified {
            get {
                return this.fAC_Misc4_intFieldSpecified;
            }
            set {
                this.fAC_Misc4_intFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_View {
            get {
                return this.fAC_ViewField;
            }
            set {
                this.fAC_ViewField = value;
            }
        }
        
        /// <remarks/>
        public int FAC_WTM_id {
            get {
                return this.fAC_WTM_idField;
            }
            set {
                this.fAC_WTM_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAC_WTM_idSpecified {
            get {
                return this.fAC_WTM_idFieldSpecified;
            }
            set {
                this.fAC_WTM_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAC_login_Group {
            get {
                return this.fAC_login_GroupField;
            }
            set {
                this.fAC_login_GroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAc_Created_By {
            get {
                return this.fAc_Created_ByField;
            }
            set {
                this.fAc_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAc_Misc3 {
            get {
                return this.fAc_Misc3Field;
            }
            set {
                this.fAc_Misc3Field = value;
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
