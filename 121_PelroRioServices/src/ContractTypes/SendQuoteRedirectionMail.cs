namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class SendQuoteRedirectionMail {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityID {
            get {
                return this.strEntityIDField;
            }
            set {
                this.strEntityIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginUser {
            get {
                return this.loginUserField;
            }
            set {
                this.loginUserField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMEmailIdforOrderConfirm {
            get {
                return this.strRMEmailIdforOrderConfirmField;
            }
            set {
                this.strRMEmailIdforOrderConfirmField = value;
            }
        }

        private string strEntityIDField;

        private string loginUserField;

        private string eR_QuoteRequestIdField;

        private string strRMEmailIdforOrderConfirmField;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class SendQuoteRedirectionMailResponse {
        public bool SendQuoteRedirectionMailResult {
            get {
                return this.sendQuoteRedirectionMailResultField;
            }
            set {
                this.sendQuoteRedirectionMailResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendQuoteRedirectionMailResultSpecified {
            get {
                return this.sendQuoteRedirectionMailResultFieldSpecified;
            }
            set {
                this.sendQuoteRedirectionMailResultFieldSpecified = value;
            }
        }

        private bool sendQuoteRedirectionMailResultField;

        private bool sendQuoteRedirectionMailResultFieldSpecified;
    }
}
