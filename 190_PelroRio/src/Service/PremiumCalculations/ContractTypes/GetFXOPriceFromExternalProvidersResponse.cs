#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetFXOPriceFromExternalProvidersResponse {
        
        private ResponseParameters[] getFXOPriceFromExternalProvidersResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice")]
        public ResponseParameters[] GetFXOPriceFromExternalProvidersResult {
            get {
                return this.getFXOPriceFromExternalProvidersResultField;
            }
            set {
                this.getFXOPriceFromExternalProvidersResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
