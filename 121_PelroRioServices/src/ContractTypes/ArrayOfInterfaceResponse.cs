using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts", IsNullable=true)]
    public class ArrayOfInterfaceResponse {
        
        private InterfaceResponse[] interfaceResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("InterfaceResponse", IsNullable=true)]
        public InterfaceResponse[] InterfaceResponse {
            get {
                return this.interfaceResponseField;
            }
            set {
                this.interfaceResponseField = value;
            }
        }
    }
}
