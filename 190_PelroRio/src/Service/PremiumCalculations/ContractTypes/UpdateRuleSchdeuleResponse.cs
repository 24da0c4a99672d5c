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
    public class UpdateRuleSchdeuleResponse {
        
        private bool updateRuleSchdeuleResultField;
        
        private bool updateRuleSchdeuleResultFieldSpecified;
        
        /// <remarks/>
        public bool UpdateRuleSchdeuleResult {
            get {
                return this.updateRuleSchdeuleResultField;
            }
            set {
                this.updateRuleSchdeuleResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateRuleSchdeuleResultSpecified {
            get {
                return this.updateRuleSchdeuleResultFieldSpecified;
            }
            set {
                this.updateRuleSchdeuleResultFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
