namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQUsrGrpInput {
        
        private QUsrGrpInput[] qUsrGrpInputField;
        
        [System.Xml.Serialization.XmlElementAttribute("QUsrGrpInput", IsNullable=true)]
        public QUsrGrpInput[] QUsrGrpInput {
            get {
                return this.qUsrGrpInputField;
            }
            set {
                this.qUsrGrpInputField = value;
            }
        }
    }
}
