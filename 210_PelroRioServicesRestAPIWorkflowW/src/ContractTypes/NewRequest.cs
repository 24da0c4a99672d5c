namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class NewRequest {
        
        private string l_IDField;
        
        private string popup_messageField;
        
        private string requestNoField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string L_ID {
            get {
                return this.l_IDField;
            }
            set {
                this.l_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Popup_message {
            get {
                return this.popup_messageField;
            }
            set {
                this.popup_messageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestNo {
            get {
                return this.requestNoField;
            }
            set {
                this.requestNoField = value;
            }
        }
    }
}
