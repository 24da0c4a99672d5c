namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SetPoolPrice {
        
        private string strPoolIdField;
        
        private string strNewPriceField;
        
        private string strPriceByField;
        
        private string strNewRFQIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPoolId {
            get {
                return this.strPoolIdField;
            }
            set {
                this.strPoolIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNewPrice {
            get {
                return this.strNewPriceField;
            }
            set {
                this.strNewPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPriceBy {
            get {
                return this.strPriceByField;
            }
            set {
                this.strPriceByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNewRFQId {
            get {
                return this.strNewRFQIdField;
            }
            set {
                this.strNewRFQIdField = value;
            }
        }
    }
}
