namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class checkIfRightClickAllowedResponse {
        
        private bool checkIfRightClickAllowedResultField;
        
        private bool checkIfRightClickAllowedResultFieldSpecified;
        
        public bool checkIfRightClickAllowedResult {
            get {
                return this.checkIfRightClickAllowedResultField;
            }
            set {
                this.checkIfRightClickAllowedResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkIfRightClickAllowedResultSpecified {
            get {
                return this.checkIfRightClickAllowedResultFieldSpecified;
            }
            set {
                this.checkIfRightClickAllowedResultFieldSpecified = value;
            }
        }
    }
}
