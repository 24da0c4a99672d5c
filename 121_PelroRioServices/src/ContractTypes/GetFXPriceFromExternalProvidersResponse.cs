namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetFXPriceFromExternalProvidersResponse {
        
        private FinTELREREXBestPriceResponseDTO getFXPriceFromExternalProvidersResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FinTELREREXBestPriceResponseDTO GetFXPriceFromExternalProvidersResult {
            get {
                return this.getFXPriceFromExternalProvidersResultField;
            }
            set {
                this.getFXPriceFromExternalProvidersResultField = value;
            }
        }
    }
}
