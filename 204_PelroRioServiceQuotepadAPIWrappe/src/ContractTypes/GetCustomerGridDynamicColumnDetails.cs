using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [GeneratedCode("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class GetCustomerGridDynamicColumnDetails
    {

        private long iTemplateIdField;

        private bool iTemplateIdFieldSpecified;

        public long iTemplateId
        {
            get
            {
                return this.iTemplateIdField;
            }
            set
            {
                this.iTemplateIdField = value;
            }
        }

        [XmlIgnore]
        public bool iTemplateIdSpecified
        {
            get
            {
                return this.iTemplateIdFieldSpecified;
            }
            set
            {
                this.iTemplateIdFieldSpecified = value;
            }
        }
    }
}
