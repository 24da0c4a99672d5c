namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class checkIfRightClickAllowed {
        
        private string tokenindField;
        
        private int workflowTypeIdField;
        
        private bool workflowTypeIdFieldSpecified;
        
        private string right_Click_LabelField;
        
        private int buttonIdField;
        
        private bool buttonIdFieldSpecified;
        
        private string userIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tokenind {
            get {
                return this.tokenindField;
            }
            set {
                this.tokenindField = value;
            }
        }
        
        public int workflowTypeId {
            get {
                return this.workflowTypeIdField;
            }
            set {
                this.workflowTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflowTypeIdSpecified {
            get {
                return this.workflowTypeIdFieldSpecified;
            }
            set {
                this.workflowTypeIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string right_Click_Label {
            get {
                return this.right_Click_LabelField;
            }
            set {
                this.right_Click_LabelField = value;
            }
        }
        
        public int buttonId {
            get {
                return this.buttonIdField;
            }
            set {
                this.buttonIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buttonIdSpecified {
            get {
                return this.buttonIdFieldSpecified;
            }
            set {
                this.buttonIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
}
