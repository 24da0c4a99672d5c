using System;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getBENMultiQuoteEmailData {
    
        private string rfqIDField;
    
        private string entity_IDField;
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
    }
}
