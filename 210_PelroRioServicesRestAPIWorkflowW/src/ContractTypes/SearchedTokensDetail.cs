namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class SearchedTokensDetail {
        
        private string qI_ID_CurrentField;
        
        private long tI_Template_IDField;
        
        private bool tI_Template_IDFieldSpecified;
        
        private System.DateTime tI_Trade_DateField;
        
        private bool tI_Trade_DateFieldSpecified;
        
        private string tS_LastModifiedField;
        
        private string wTM_CodeField;
        
        private long wTM_IdField;
        
        private bool wTM_IdFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QI_ID_Current {
            get {
                return this.qI_ID_CurrentField;
            }
            set {
                this.qI_ID_CurrentField = value;
            }
        }

        public long TI_Template_ID {
            get {
                return this.tI_Template_IDField;
            }
            set {
                this.tI_Template_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TI_Template_IDSpecified {
            get {
                return this.tI_Template_IDFieldSpecified;
            }
            set {
                this.tI_Template_IDFieldSpecified = value;
            }
        }

        public System.DateTime TI_Trade_Date {
            get {
                return this.tI_Trade_DateField;
            }
            set {
                this.tI_Trade_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TI_Trade_DateSpecified {
            get {
                return this.tI_Trade_DateFieldSpecified;
            }
            set {
                this.tI_Trade_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TS_LastModified {
            get {
                return this.tS_LastModifiedField;
            }
            set {
                this.tS_LastModifiedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Code {
            get {
                return this.wTM_CodeField;
            }
            set {
                this.wTM_CodeField = value;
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
