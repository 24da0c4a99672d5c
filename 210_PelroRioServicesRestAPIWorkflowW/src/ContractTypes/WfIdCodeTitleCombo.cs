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
    public class WfIdCodeTitleCombo
    {
        private string displayTitleField;

        private string wTM_CodeField;

        private string wTM_IDField;

        private string wTM_TitleField;

        [XmlElement(IsNullable = true)]
        public string DisplayTitle
        {
            get => this.displayTitleField;
            set => this.displayTitleField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_Code
        {
            get => this.wTM_CodeField;
            set => this.wTM_CodeField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_ID
        {
            get => this.wTM_IDField;
            set => this.wTM_IDField = value;
        }
        [XmlElement(IsNullable = true)]
        public string WTM_Title
        {
            get => this.wTM_TitleField;
            set => this.wTM_TitleField = value;
        }
    }
}
