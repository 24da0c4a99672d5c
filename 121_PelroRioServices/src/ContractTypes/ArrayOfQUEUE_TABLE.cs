using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/QUEUE_TABLE")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/QUEUE_TABLE", IsNullable=true)]
    public class ArrayOfQUEUE_TABLE {
        
        private QUEUE_TABLE[] qUEUE_TABLEField;
        
        [System.Xml.Serialization.XmlElementAttribute("QUEUE_TABLE", IsNullable=true)]
        public QUEUE_TABLE[] QUEUE_TABLE {
            get {
                return this.qUEUE_TABLEField;
            }
            set {
                this.qUEUE_TABLEField = value;
            }
        }
    }
}
