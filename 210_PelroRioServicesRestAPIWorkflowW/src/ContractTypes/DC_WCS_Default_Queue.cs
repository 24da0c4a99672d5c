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
    public class DC_WCS_Default_Queue
    {
        private string qM_NameField;

        private int qUG_Queue_IDField;

        private bool qUG_Queue_IDFieldSpecified;

        [XmlElement(IsNullable = true)]
        public string QM_Name
        {
            get => this.qM_NameField;
            set => this.qM_NameField = value;
        }
        public int QUG_Queue_ID
        {
            get => this.qUG_Queue_IDField;
            set => this.qUG_Queue_IDField = value;
        }
        [XmlIgnore]
        public bool QUG_Queue_IDSpecified
        {
            get => this.qUG_Queue_IDFieldSpecified;
            set => this.qUG_Queue_IDFieldSpecified = value;
        }
    }
}
