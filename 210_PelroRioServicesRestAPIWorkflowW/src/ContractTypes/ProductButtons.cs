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
    public class ProductButtons
    {
        private string actionsField;

        private long qM_IDField;

        private bool qM_IDFieldSpecified;

        private string qM_NameField;

        private long queueBackColorField;

        private bool queueBackColorFieldSpecified;

        private long queueForeColorField;

        private bool queueForeColorFieldSpecified;

        private string sequenceField;

        private string tI_DealNoField;

        private long tI_IdField;

        private bool tI_IdFieldSpecified;

        private string tI_Linked_Trade_IDField;

        private string wTM_CodeField;

        private long wTM_IdField;

        private bool wTM_IdFieldSpecified;

        private string wTM_TitleField;

        [XmlElement(IsNullable = true)]
        public string Actions
        {
            get => this.actionsField;
            set => this.actionsField = value;
        }
        public long QM_ID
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
        public long QueueBackColor
        {
            get => this.queueBackColorField;
            set => this.queueBackColorField = value;
        }
        [XmlIgnore]
        public bool QueueBackColorSpecified
        {
            get => this.queueBackColorFieldSpecified;
            set => this.queueBackColorFieldSpecified = value;
        }
        public long QueueForeColor
        {
            get => this.queueForeColorField;
            set => this.queueForeColorField = value;
        }
        [XmlIgnore]
        public bool QueueForeColorSpecified
        {
            get => this.queueForeColorFieldSpecified;
            set => this.queueForeColorFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string Sequence
        {
            get => this.sequenceField;
            set => this.sequenceField = value;
        }
        [XmlElement(IsNullable = true)]
        public string TI_DealNo
        {
            get => this.tI_DealNoField;
            set => this.tI_DealNoField = value;
        }
        public long TI_Id
        {
            get => this.tI_IdField;
            set => this.tI_IdField = value;
        }
        [XmlIgnore]
        public bool TI_IdSpecified
        {
            get => this.tI_IdFieldSpecified;
            set => this.tI_IdFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string TI_Linked_Trade_ID
        {
            get => this.tI_Linked_Trade_IDField;
            set => this.tI_Linked_Trade_IDField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_Code
        {
            get => this.wTM_CodeField;
            set => this.wTM_CodeField = value;
        }
        public long WTM_Id
        {
            get => this.wTM_IdField;
            set => this.wTM_IdField = value;
        }
        [XmlIgnore]
        public bool WTM_IdSpecified
        {
            get => this.wTM_IdFieldSpecified;
            set => this.wTM_IdFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_Title
        {
            get => this.wTM_TitleField;
            set => this.wTM_TitleField = value;
        }
    }
}
