#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class Note_Master_MultiUCP {
        
        private string note_Master_IdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Master_Id {
            get {
                return this.note_Master_IdField;
            }
            set {
                this.note_Master_IdField = value;
            }
        }
    }
}
#pragma warning restore
