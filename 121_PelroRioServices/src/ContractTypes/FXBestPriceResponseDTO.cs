namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute("FXBestPriceResponseDTO", Namespace="http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceResponseDTO", IsNullable=true)]
    public class FXBestPriceResponseDTO {
        
        private PriceProviderResponseDTO[] priceResponseField;
        
        private ResponseDetailsDTO responseDetailsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PriceProviderResponseDTO", Namespace="http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO")]
        public PriceProviderResponseDTO[] PriceResponse {
            get {
                return this.priceResponseField;
            }
            set {
                this.priceResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseDetailsDTO ResponseDetails {
            get {
                return this.responseDetailsField;
            }
            set {
                this.responseDetailsField = value;
            }
        }
    }
}
