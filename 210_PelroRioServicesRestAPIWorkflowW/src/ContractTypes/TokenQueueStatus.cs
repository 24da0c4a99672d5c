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
    public class TokenQueueStatus
    {
        private string qI_ID_CurrentField;

        private string qI_ID_PreviousField;

        private int qM_IDField;

        private bool qM_IDFieldSpecified;

        private string qM_NameField;

        private string tI_Workflow_typeField;

        [XmlElement(IsNullable = true)]
        public string QI_ID_Current
        {
            get => this.qI_ID_CurrentField;
            set => this.qI_ID_CurrentField = value;
        }
        [XmlElement(IsNullable = true)]
        public string QI_ID_Previous
        {
            get => this.qI_ID_PreviousField;
            set => this.qI_ID_PreviousField = value;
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
        public string TI_Workflow_type
        {
            get => this.tI_Workflow_typeField;
            set => this.tI_Workflow_typeField = value;
        }
    }
}
