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
    public class WSS_LoadWorkflow
    {
        private int wSM_WTM_IDField;

        private bool wSM_WTM_IDFieldSpecified;

        private string wTM_TitleField;

        public int WSM_WTM_ID
        {
            get => this.wSM_WTM_IDField;
            set => this.wSM_WTM_IDField = value;
        }
        [XmlIgnore]
        public bool WSM_WTM_IDSpecified
        {
            get => this.wSM_WTM_IDFieldSpecified;
            set => this.wSM_WTM_IDFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_Title
        {
            get => this.wTM_TitleField;
            set => this.wTM_TitleField = value;
        }
    }
}
