namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class ChildToken {
        
        private string tI_DealNoField;
        
        private long tI_IdField;
        
        private bool tI_IdFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TI_DealNo {
            get {
                return this.tI_DealNoField;
            }
            set {
                this.tI_DealNoField = value;
            }
        }

        public long TI_Id {
            get {
                return this.tI_IdField;
            }
            set {
                this.tI_IdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TI_IdSpecified {
            get {
                return this.tI_IdFieldSpecified;
            }
            set {
                this.tI_IdFieldSpecified = value;
            }
        }
    }
}
