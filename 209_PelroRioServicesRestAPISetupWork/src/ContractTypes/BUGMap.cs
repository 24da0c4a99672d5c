namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class BUGMap {
        
        private long bUG_Button_IDField;
        
        private bool bUG_Button_IDFieldSpecified;
        
        private string bUG_Group_IDField;
        
        public long BUG_Button_ID {
            get {
                return this.bUG_Button_IDField;
            }
            set {
                this.bUG_Button_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BUG_Button_IDSpecified {
            get {
                return this.bUG_Button_IDFieldSpecified;
            }
            set {
                this.bUG_Button_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BUG_Group_ID {
            get {
                return this.bUG_Group_IDField;
            }
            set {
                this.bUG_Group_IDField = value;
            }
        }
    }
}
