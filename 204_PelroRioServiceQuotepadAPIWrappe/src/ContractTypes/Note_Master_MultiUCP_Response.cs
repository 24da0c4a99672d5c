#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class Note_Master_MultiUCP_Response {
        
        private string display_msgField;
        
        private string err_msgField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string display_msg {
            get {
                return this.display_msgField;
            }
            set {
                this.display_msgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string err_msg {
            get {
                return this.err_msgField;
            }
            set {
                this.err_msgField = value;
            }
        }
    }
}
#pragma warning restore
