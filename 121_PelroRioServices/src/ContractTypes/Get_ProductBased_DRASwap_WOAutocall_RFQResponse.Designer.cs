namespace PelroRio.Services.ContractTypes {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_DRASwap_WOAutocall_RFQResponse {
        
        private ProductBasedDRA_WOAutocallDC[] get_ProductBased_DRASwap_WOAutocall_RFQResultField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ProductBasedDRA_WOAutocallDC[] Get_ProductBased_DRASwap_WOAutocall_RFQResult {
            get {
                return this.get_ProductBased_DRASwap_WOAutocall_RFQResultField;
            }
            set {
                this.get_ProductBased_DRASwap_WOAutocall_RFQResultField = value;
            }
        }
    }
}
