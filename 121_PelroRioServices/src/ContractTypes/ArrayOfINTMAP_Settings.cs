using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings", IsNullable=true)]
    public class ArrayOfINTMAP_Settings {
        
        private INTMAP_Settings[] iNTMAP_SettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute("INTMAP_Settings", IsNullable=true)]
        public INTMAP_Settings[] INTMAP_Settings {
            get {
                return this.iNTMAP_SettingsField;
            }
            set {
                this.iNTMAP_SettingsField = value;
            }
        }
    }
}
