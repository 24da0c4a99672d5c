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
    public class WorkflowQueues
    {
        private int wTM_IDField;

        private bool wTM_IDFieldSpecified;

        private string wTM_TitleField;

        private int qM_IDField;

        private bool qM_IDFieldSpecified;

        private string qM_NameField;

        private string queueVisibilityField;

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
        [XmlElement(IsNullable = true)]
        public string WTM_Title
        {
            get => this.wTM_TitleField;
            set => this.wTM_TitleField = value;
        }
        public int QM_ID
        {
            get => this.qM_IDField;
            set => this.qM_IDField = value;
        }
        [XmlIgnore]
        public bool QM_IDSpecified
        {
            get => this.qM_IDFieldSpecified;
            set => this.qM_IDFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string QM_Name
        {
            get => this.qM_NameField;
            set => this.qM_NameField = value;
        }
        [XmlElement(IsNullable = true)]
        public string QueueVisibility
        {
            get => this.queueVisibilityField;
            set => this.queueVisibilityField = value;
        }
    }
}
