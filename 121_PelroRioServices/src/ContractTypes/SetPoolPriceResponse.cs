namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SetPoolPriceResponse {
        
        private bool setPoolPriceResultField;
        
        private bool setPoolPriceResultFieldSpecified;

        public bool SetPoolPriceResult {
            get {
                return this.setPoolPriceResultField;
            }
            set {
                this.setPoolPriceResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetPoolPriceResultSpecified {
            get {
                return this.setPoolPriceResultFieldSpecified;
            }
            set {
                this.setPoolPriceResultFieldSpecified = value;
            }
        }
    }
}
