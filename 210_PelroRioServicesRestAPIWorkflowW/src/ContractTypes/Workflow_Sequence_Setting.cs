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
    public class Workflow_Sequence_Setting
    {
        private string column_NameField;

        private int display_PriorityField;

        private bool display_PriorityFieldSpecified;

        private string selection_KeyField;

        private string selection_LevelField;

        private string use_As_FilterField;

        private int wTM_IDField;

        private bool wTM_IDFieldSpecified;

        [XmlElement(IsNullable = true)]
        public string Column_Name
        {
            get => this.column_NameField;
            set => this.column_NameField = value;
        }
        public int Display_Priority
        {
            get => this.display_PriorityField;
            set => this.display_PriorityField = value;
        }
        [XmlIgnore]
        public bool Display_PrioritySpecified
        {
            get => this.display_PriorityFieldSpecified;
            set => this.display_PriorityFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string Selection_Key
        {
            get => this.selection_KeyField;
            set => this.selection_KeyField = value;
        }
        [XmlElement(IsNullable = true)]
        public string Selection_Level
        {
            get => this.selection_LevelField;
            set => this.selection_LevelField = value;
        }
        [XmlElement(IsNullable = true)]
        public string Use_As_Filter
        {
            get => this.use_As_FilterField;
            set => this.use_As_FilterField = value;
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
