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
    public class FXOBookTradeAndGetExternalTradeNumberResponse {
        
        private ResponseTradeBookParameters fXOBookTradeAndGetExternalTradeNumberResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseTradeBookParameters FXOBookTradeAndGetExternalTradeNumberResult {
            get {
                return this.fXOBookTradeAndGetExternalTradeNumberResultField;
            }
            set {
                this.fXOBookTradeAndGetExternalTradeNumberResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
