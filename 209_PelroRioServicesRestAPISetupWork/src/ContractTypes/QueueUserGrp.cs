namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueUserGrp {
        
        private string nAMEField;
        
        private string product_NameField;
        
        private long qM_NameField;
        
        private bool qM_NameFieldSpecified;
        
        private string qUG_Group_IDField;
        
        private long qUG_IDField;
        
        private bool qUG_IDFieldSpecified;
        
        private long qUG_Queue_IDField;
        
        private bool qUG_Queue_IDFieldSpecified;
        
        private string scheme_NameField;
        
        private string u_IdField;
        
        private string wTM_CodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        public long QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_NameSpecified {
            get {
                return this.qM_NameFieldSpecified;
            }
            set {
                this.qM_NameFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QUG_Group_ID {
            get {
                return this.qUG_Group_IDField;
            }
            set {
                this.qUG_Group_IDField = value;
            }
        }
        
        public long QUG_ID {
            get {
                return this.qUG_IDField;
            }
            set {
                this.qUG_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUG_IDSpecified {
            get {
                return this.qUG_IDFieldSpecified;
            }
            set {
                this.qUG_IDFieldSpecified = value;
            }
        }
        
        public long QUG_Queue_ID {
            get {
                return this.qUG_Queue_IDField;
            }
            set {
                this.qUG_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUG_Queue_IDSpecified {
            get {
                return this.qUG_Queue_IDFieldSpecified;
            }
            set {
                this.qUG_Queue_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Name {
            get {
                return this.scheme_NameField;
            }
            set {
                this.scheme_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string U_Id {
            get {
                return this.u_IdField;
            }
            set {
                this.u_IdField = value;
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
    }
}
