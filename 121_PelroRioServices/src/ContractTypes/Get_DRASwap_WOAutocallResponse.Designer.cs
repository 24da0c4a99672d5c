namespace PelroRio.Services.ContractTypes {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_DRASwap_WOAutocallResponse {
        
        private DRASwap_WOAutocallDC[] get_DRASwap_WOAutocallResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public DRASwap_WOAutocallDC[] Get_DRASwap_WOAutocallResult {
            get {
                return this.get_DRASwap_WOAutocallResultField;
            }
            set {
                this.get_DRASwap_WOAutocallResultField = value;
            }
        }
    }
}
