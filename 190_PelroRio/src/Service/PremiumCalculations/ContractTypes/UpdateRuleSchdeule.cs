#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class UpdateRuleSchdeule {
        
        private long rFQ_IDField;
        
        private bool rFQ_IDFieldSpecified;
        
        private long notemasteridField;
        
        private bool notemasteridFieldSpecified;
        
        /// <remarks/>
        public long RFQ_ID {
            get {
                return this.rFQ_IDField;
            }
            set {
                this.rFQ_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RFQ_IDSpecified {
            get {
                return this.rFQ_IDFieldSpecified;
            }
            set {
                this.rFQ_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long Notemasterid {
            get {
                return this.notemasteridField;
            }
            set {
                this.notemasteridField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotemasteridSpecified {
            get {
                return this.notemasteridFieldSpecified;
            }
            set {
                this.notemasteridFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore 1591
