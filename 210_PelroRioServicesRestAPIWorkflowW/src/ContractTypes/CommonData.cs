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
    public class CommonData
    {
        private string data_TypeField;

        private string data_ValueField;

        private string misc1Field;

        [XmlElement(IsNullable = true)]
        public string Data_Type
        {
            get => this.data_TypeField;
            set => this.data_TypeField = value;
        }
        [XmlElement(IsNullable = true)]
        public string Data_Value
        {
            get => this.data_ValueField;
            set => this.data_ValueField = value;
        }
        [XmlElement(IsNullable = true)]
        public string Misc1
        {
            get => this.misc1Field;
            set => this.misc1Field = value;
        }
    }
}
