using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable = true)]
    public class Workflow_ID_Name_Combo
    {
        private string wTM_CodeField;

        private int wTM_IDField;

        private bool wTM_IDFieldSpecified;

        [XmlElement(IsNullable = true)]
        public string WTM_Code
        {
            get => this.wTM_CodeField;
            set => this.wTM_CodeField = value;
        }
        public int WTM_ID
        {
            get => this.wTM_IDField;
            set => this.wTM_IDField = value;
        }
        [XmlIgnore]
        public bool WTM_IDSpecified
        {
            get => this.wTM_IDFieldSpecified;
            set => this.wTM_IDFieldSpecified = value;
        }
    }
}
