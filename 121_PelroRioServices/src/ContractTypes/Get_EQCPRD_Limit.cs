namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Get_EQCPRD_Limit {
        
        private string product_nameField;
        
        private string currency_nameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_name {
            get {
                return this.product_nameField;
            }
            set {
                this.product_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency_name {
            get {
                return this.currency_nameField;
            }
            set {
                this.currency_nameField = value;
            }
        }
    }
}
