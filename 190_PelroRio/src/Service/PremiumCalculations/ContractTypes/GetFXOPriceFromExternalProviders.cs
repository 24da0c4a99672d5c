#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetFXOPriceFromExternalProviders {
        
        private RequestParameters oRequestParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RequestParameters oRequestParameters {
            get {
                return this.oRequestParametersField;
            }
            set {
                this.oRequestParametersField = value;
            }
        }
    }
}
#pragma warning restore 1591
