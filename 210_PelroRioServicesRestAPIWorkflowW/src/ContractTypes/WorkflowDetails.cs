namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class WorkflowDetails {
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private string valueField;
        
        private long wTM_IdField;
        
        private bool wTM_IdFieldSpecified;

        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public long WTM_Id {
            get {
                return this.wTM_IdField;
            }
            set {
                this.wTM_IdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IdSpecified {
            get {
                return this.wTM_IdFieldSpecified;
            }
            set {
                this.wTM_IdFieldSpecified = value;
            }
        }
    }
}
