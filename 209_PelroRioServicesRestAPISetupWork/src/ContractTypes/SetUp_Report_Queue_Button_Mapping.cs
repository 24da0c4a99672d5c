namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class SetUp_Report_Queue_Button_Mapping {
        
        private string wTM_TitleField;
        
        private string qM_NameField;
        
        private string wB_CaptionField;
        
        private short qBM_IDField;
        
        private bool qBM_IDFieldSpecified;
        
        private string qBM_Enabled_YNField;
        
        private short qBM_Success_Queue_IDField;
        
        private bool qBM_Success_Queue_IDFieldSpecified;
        
        private short qBM_Fail_Queue_IDField;
        
        private bool qBM_Fail_Queue_IDFieldSpecified;
        
        private string qBM_SPField;
        
        private string qBM_Text1Field;
        
        private string qBM_Text2Field;
        
        private string qBM_Text3Field;
        
        private System.DateTime qBM_Created_AtField;
        
        private bool qBM_Created_AtFieldSpecified;
        
        private string qBM_Created_ByField;
        
        private System.DateTime qBM_Modified_AtField;
        
        private bool qBM_Modified_AtFieldSpecified;
        
        private string qBM_Modified_ByField;
        
        private System.DateTime qBM_Updated_AtField;
        
        private bool qBM_Updated_AtFieldSpecified;
        
        private string qBM_Updated_ByField;
        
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
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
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
        public short QBM_ID {
            get {
                return this.qBM_IDField;
            }
            set {
                this.qBM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_IDSpecified {
            get {
                return this.qBM_IDFieldSpecified;
            }
            set {
                this.qBM_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Enabled_YN {
            get {
                return this.qBM_Enabled_YNField;
            }
            set {
                this.qBM_Enabled_YNField = value;
            }
        }
        
        /// <remarks/>
        public short QBM_Success_Queue_ID {
            get {
                return this.qBM_Success_Queue_IDField;
            }
            set {
                this.qBM_Success_Queue_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Success_Queue_IDSpecified {
            get {
                return this.qBM_Success_Queue_IDFieldSpecified;
            }
            set {
                this.qBM_Success_Queue_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short QBM_Fail_Queue_ID {
            get {
                return this.qBM_Fail_Queue_IDField;
            }
            set {
                this.qBM_Fail_Queue_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Fail_Queue_IDSpecified {
            get {
                return this.qBM_Fail_Queue_IDFieldSpecified;
            }
            set {
                this.qBM_Fail_Queue_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_SP {
            get {
                return this.qBM_SPField;
            }
            set {
                this.qBM_SPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text1 {
            get {
                return this.qBM_Text1Field;
            }
            set {
                this.qBM_Text1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text2 {
            get {
                return this.qBM_Text2Field;
            }
            set {
                this.qBM_Text2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Text3 {
            get {
                return this.qBM_Text3Field;
            }
            set {
                this.qBM_Text3Field = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QBM_Created_At {
            get {
                return this.qBM_Created_AtField;
            }
            set {
                this.qBM_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Created_AtSpecified {
            get {
                return this.qBM_Created_AtFieldSpecified;
            }
            set {
                this.qBM_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Created_By {
            get {
                return this.qBM_Created_ByField;
            }
            set {
                this.qBM_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QBM_Modified_At {
            get {
                return this.qBM_Modified_AtField;
            }
            set {
                this.qBM_Modified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Modified_AtSpecified {
            get {
                return this.qBM_Modified_AtFieldSpecified;
            }
            set {
                this.qBM_Modified_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Modified_By {
            get {
                return this.qBM_Modified_ByField;
            }
            set {
                this.qBM_Modified_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QBM_Updated_At {
            get {
                return this.qBM_Updated_AtField;
            }
            set {
                this.qBM_Updated_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Updated_AtSpecified {
            get {
                return this.qBM_Updated_AtFieldSpecified;
            }
            set {
                this.qBM_Updated_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBM_Updated_By {
            get {
                return this.qBM_Updated_ByField;
            }
            set {
                this.qBM_Updated_ByField = value;
            }
        }
    }
}
