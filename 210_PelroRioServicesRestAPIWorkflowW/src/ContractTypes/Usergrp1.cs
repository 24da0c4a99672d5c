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
    public class Usergrp1
    {
        private string logingrpField;

        private string systemNameField;

        private string usergrpField;

        private string entity_nameField;

        [XmlElement(IsNullable = true)]
        public string Logingrp
        {
            get => this.logingrpField;
            set => this.logingrpField = value;
        }
        [XmlElement(IsNullable = true)]
        public string SystemName
        {
            get => this.systemNameField;
            set => this.systemNameField = value;
        }
        [XmlElement(IsNullable = true)]
        public string Usergrp
        {
            get => this.usergrpField;
            set => this.usergrpField = value;
        }
        [XmlElement(IsNullable = true)]
        public string entity_name
        {
            get => this.entity_nameField;
            set => this.entity_nameField = value;
        }
    }
}
