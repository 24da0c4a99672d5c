namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPriceProviderResponseDTO", Namespace="http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO", IsNullable=true)]
    public class ArrayOfPriceProviderResponseDTO {
        
        private PriceProviderResponseDTO[] priceProviderResponseDTOField;

        [System.Xml.Serialization.XmlElementAttribute("PriceProviderResponseDTO", IsNullable=true)]
        public PriceProviderResponseDTO[] PriceProviderResponseDTO {
            get {
                return this.priceProviderResponseDTOField;
            }
            set {
                this.priceProviderResponseDTOField = value;
            }
        }
    }
}
