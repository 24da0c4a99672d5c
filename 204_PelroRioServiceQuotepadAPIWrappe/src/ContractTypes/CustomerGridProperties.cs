namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class CustomerGridProperties {
        
        private int uDM_IDField;
        
        private string uDM_Template_IDField;
        
        private string uDM_TypeField;
        
        private string uDM_FieldNameField;
        
        private string uDM_DisplayNameField;
        
        private string uDM_Misc1Field;
        
        private string uDM_Misc2Field;
        
        private string uDM_Misc3Field;
        
        private string uDM_Misc4Field;
        
        private string uDM_Misc5Field;
        
        private string uDM_Active_YNField;
        
        private System.DateTime uDM_Created_AtField;
        
        private string uDM_Created_ByField;
        
        private string uDM_ModeField;
        
        private string uDM_UCPModeField;
        
        public int UDM_ID {
            get {
                return this.uDM_IDField;
            }
            set {
                this.uDM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Template_ID {
            get {
                return this.uDM_Template_IDField;
            }
            set {
                this.uDM_Template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Type {
            get {
                return this.uDM_TypeField;
            }
            set {
                this.uDM_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_FieldName {
            get {
                return this.uDM_FieldNameField;
            }
            set {
                this.uDM_FieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_DisplayName {
            get {
                return this.uDM_DisplayNameField;
            }
            set {
                this.uDM_DisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Misc1 {
            get {
                return this.uDM_Misc1Field;
            }
            set {
                this.uDM_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Misc2 {
            get {
                return this.uDM_Misc2Field;
            }
            set {
                this.uDM_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Misc3 {
            get {
                return this.uDM_Misc3Field;
            }
            set {
                this.uDM_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Misc4 {
            get {
                return this.uDM_Misc4Field;
            }
            set {
                this.uDM_Misc4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Misc5 {
            get {
                return this.uDM_Misc5Field;
            }
            set {
                this.uDM_Misc5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Active_YN {
            get {
                return this.uDM_Active_YNField;
            }
            set {
                this.uDM_Active_YNField = value;
            }
        }
        
        public System.DateTime UDM_Created_At {
            get {
                return this.uDM_Created_AtField;
            }
            set {
                this.uDM_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Created_By {
            get {
                return this.uDM_Created_ByField;
            }
            set {
                this.uDM_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_Mode {
            get {
                return this.uDM_ModeField;
            }
            set {
                this.uDM_ModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDM_UCPMode {
            get {
                return this.uDM_UCPModeField;
            }
            set {
                this.uDM_UCPModeField = value;
            }
        }
    }
}
