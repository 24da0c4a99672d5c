namespace PelroRio.Services.ContractTypes {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_DRASwap_WOAutocall {
        
        private string strTemplateNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
    }
}
