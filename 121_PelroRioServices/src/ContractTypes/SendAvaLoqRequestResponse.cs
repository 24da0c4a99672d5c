using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SendAvaLoqRequestResponse {
        
        private bool sendAvaLoqRequestResultField;
        
        private bool sendAvaLoqRequestResultFieldSpecified;
        
        /// <remarks/>
        public bool SendAvaLoqRequestResult {
            get {
                return this.sendAvaLoqRequestResultField;
            }
            set {
                this.sendAvaLoqRequestResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendAvaLoqRequestResultSpecified {
            get {
                return this.sendAvaLoqRequestResultFieldSpecified;
            }
            set {
                this.sendAvaLoqRequestResultFieldSpecified = value;
            }
        }
    }
}
