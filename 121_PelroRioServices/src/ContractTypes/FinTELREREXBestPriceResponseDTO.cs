namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute("FinTELREREXBestPriceResponseDTO", Namespace="http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceResponseDTO", IsNullable=true)]
    public class FinTELREREXBestPriceResponseDTO {
        
        private PelroRioResponseHeaderDTO pelroRioResponseHeaderField;
        
        private FXBestPriceResponseDTO bestPriceResponseDTOField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader {
            get {
                return this.pelroRioResponseHeaderField;
            }
            set {
                this.pelroRioResponseHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FXBestPriceResponseDTO BestPriceResponseDTO {
            get {
                return this.bestPriceResponseDTOField;
            }
            set {
                this.bestPriceResponseDTOField = value;
            }
        }
    }
}
