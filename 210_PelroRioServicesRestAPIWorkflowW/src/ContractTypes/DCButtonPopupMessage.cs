namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class DCButtonPopupMessage {
        
        private string display_PopUpField;
        
        private string popUp_MessageField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Display_PopUp {
            get {
                return this.display_PopUpField;
            }
            set {
                this.display_PopUpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PopUp_Message {
            get {
                return this.popUp_MessageField;
            }
            set {
                this.popUp_MessageField = value;
            }
        }
    }
}
