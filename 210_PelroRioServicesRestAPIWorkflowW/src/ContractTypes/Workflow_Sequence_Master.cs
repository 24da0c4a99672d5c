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
    public class Workflow_Sequence_Master
    {
        private string wSM_Display_PriorityField;

        private int wSM_IdField;

        private bool wSM_IdFieldSpecified;

        private string wSM_Selection_keyField;

        private string wSM_Selection_levelField;

        private int wSM_Selection_rankField;

        private bool wSM_Selection_rankFieldSpecified;

        private int wSM_WTM_IDField;

        private bool wSM_WTM_IDFieldSpecified;

        [XmlElement(IsNullable = true)]
        public string WSM_Display_Priority
        {
            get => this.wSM_Display_PriorityField;
            set => this.wSM_Display_PriorityField = value;
        }
        public int WSM_Id
        {
            get => this.wSM_IdField;
            set => this.wSM_IdField = value;
        }
        [XmlIgnore]
        public bool WSM_IdSpecified
        {
            get => this.wSM_IdFieldSpecified;
            set => this.wSM_IdFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string WSM_Selection_key
        {
            get => this.wSM_Selection_keyField;
            set => this.wSM_Selection_keyField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WSM_Selection_level
        {
            get => this.wSM_Selection_levelField;
            set => this.wSM_Selection_levelField = value;
        }
        public int WSM_Selection_rank
        {
            get => this.wSM_Selection_rankField;
            set => this.wSM_Selection_rankField = value;
        }
        [XmlIgnore]
        public bool WSM_Selection_rankSpecified
        {
            get => this.wSM_Selection_rankFieldSpecified;
            set => this.wSM_Selection_rankFieldSpecified = value;
        }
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
    }
}
