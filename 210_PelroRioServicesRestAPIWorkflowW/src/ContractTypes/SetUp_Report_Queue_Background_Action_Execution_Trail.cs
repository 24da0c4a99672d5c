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
    public class SetUp_Report_Queue_Background_Action_Execution_Trail
    {
        private long aET_IDField;

        private bool aET_IDFieldSpecified;

        private string tI_NameField;

        private string qM_NameField;

        private string wB_CaptionField;

        private DateTime aET_Executed_AtField;

        private bool aET_Executed_AtFieldSpecified;

        private string aET_Executed_ByField;

        private string aET_successful_YNField;

        private DateTime aET_Entry_AtField;

        private bool aET_Entry_AtFieldSpecified;

        private long tI_IDField;

        private bool tI_IDFieldSpecified;

        private string ref_NoField;

        public long AET_ID
        {
            get => this.aET_IDField;
            set => this.aET_IDField = value;
        }
        [XmlIgnore]
        public bool AET_IDSpecified
        {
            get => this.aET_IDFieldSpecified;
            set => this.aET_IDFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string TI_Name
        {
            get => this.tI_NameField;
            set => this.tI_NameField = value;
        }
        [XmlElement(IsNullable = true)]
        public string QM_Name
        {
            get => this.qM_NameField;
            set => this.qM_NameField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WB_Caption
        {
            get => this.wB_CaptionField;
            set => this.wB_CaptionField = value;
        }
        public DateTime AET_Executed_At
        {
            get => this.aET_Executed_AtField;
            set => this.aET_Executed_AtField = value;
        }
        [XmlIgnore]
        public bool AET_Executed_AtSpecified
        {
            get => this.aET_Executed_AtFieldSpecified;
            set => this.aET_Executed_AtFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string AET_Executed_By
        {
            get => this.aET_Executed_ByField;
            set => this.aET_Executed_ByField = value;
        }
        [XmlElement(IsNullable = true)]
        public string AET_successful_YN
        {
            get => this.aET_successful_YNField;
            set => this.aET_successful_YNField = value;
        }
        public DateTime AET_Entry_At
        {
            get => this.aET_Entry_AtField;
            set => this.aET_Entry_AtField = value;
        }
        [XmlIgnore]
        public bool AET_Entry_AtSpecified
        {
            get => this.aET_Entry_AtFieldSpecified;
            set => this.aET_Entry_AtFieldSpecified = value;
        }
        public long TI_ID
        {
            get => this.tI_IDField;
            set => this.tI_IDField = value;
        }
        [XmlIgnore]
        public bool TI_IDSpecified
        {
            get => this.tI_IDFieldSpecified;
            set => this.tI_IDFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string Ref_No
        {
            get => this.ref_NoField;
            set => this.ref_NoField = value;
        }
    }
}
