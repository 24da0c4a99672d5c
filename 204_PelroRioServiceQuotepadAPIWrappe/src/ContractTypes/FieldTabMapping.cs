namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class FieldTabMapping {
        
        private string uFTM_Field_NameField;
        
        private string uFTM_Tab_NameField;
        
        private string uFTM_Message_TextField;
        
        private string uFTM_Button_IdField;
        
        private string uFTM_actionField;
        
        private string validateActionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFTM_Field_Name {
            get {
                return this.uFTM_Field_NameField;
            }
            set {
                this.uFTM_Field_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFTM_Tab_Name {
            get {
                return this.uFTM_Tab_NameField;
            }
            set {
                this.uFTM_Tab_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFTM_Message_Text {
            get {
                return this.uFTM_Message_TextField;
            }
            set {
                this.uFTM_Message_TextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFTM_Button_Id {
            get {
                return this.uFTM_Button_IdField;
            }
            set {
                this.uFTM_Button_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UFTM_action {
            get {
                return this.uFTM_actionField;
            }
            set {
                this.uFTM_actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValidateAction {
            get {
                return this.validateActionField;
            }
            set {
                this.validateActionField = value;
            }
        }
    }
}
