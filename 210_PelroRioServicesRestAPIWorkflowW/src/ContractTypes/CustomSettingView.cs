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
    public class CustomSettingView
    {
        private string pCS_FilterStringField;

        private int pCS_IDField;

        private bool pCS_IDFieldSpecified;

        private string pCS_LoginIdField;

        private string pCS_ViewNameField;

        private int pCS_WfIDField;

        private bool pCS_WfIDFieldSpecified;

        [XmlElement(IsNullable = true)]
        public string PCS_FilterString
        {
            get => this.pCS_FilterStringField;
            set => this.pCS_FilterStringField = value;
        }
        public int PCS_ID
        {
            get => this.pCS_IDField;
            set => this.pCS_IDField = value;
        }
        [XmlIgnore]
        public bool PCS_IDSpecified
        {
            get => this.pCS_IDFieldSpecified;
            set => this.pCS_IDFieldSpecified = value;
        }
        [XmlElement(IsNullable = true)]
        public string PCS_LoginId
        {
            get => this.pCS_LoginIdField;
            set => this.pCS_LoginIdField = value;
        }
        [XmlElement(IsNullable = true)]
        public string PCS_ViewName
        {
            get => this.pCS_ViewNameField;
            set => this.pCS_ViewNameField = value;
        }
        public int PCS_WfID
        {
            get => this.pCS_WfIDField;
            set => this.pCS_WfIDField = value;
        }
        [XmlIgnore]
        public bool PCS_WfIDSpecified
        {
            get => this.pCS_WfIDFieldSpecified;
            set => this.pCS_WfIDFieldSpecified = value;
        }
    }
}
