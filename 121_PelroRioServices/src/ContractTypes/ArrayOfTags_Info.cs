using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/Tags_Info")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/Tags_Info", IsNullable=true)]
    public class ArrayOfTags_Info {
        
        private Tags_Info[] tags_InfoField;
        
        [System.Xml.Serialization.XmlElementAttribute("Tags_Info", IsNullable=true)]
        public Tags_Info[] Tags_Info {
            get {
                return this.tags_InfoField;
            }
            set {
                this.tags_InfoField = value;
            }
        }
    }
}
