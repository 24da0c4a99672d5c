using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml;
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
    public class GetCustomerNames
    {

        private string iEntityIdField;

        private string queryStringField;

        private string loginIDField;

        [XmlElement(IsNullable = true)]
        public string iEntityId
        {
            get
            {
                return this.iEntityIdField;
            }
            set
            {
                this.iEntityIdField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string QueryString
        {
            get
            {
                return this.queryStringField;
            }
            set
            {
                this.queryStringField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string LoginID
        {
            get
            {
                return this.loginIDField;
            }
            set
            {
                this.loginIDField = value;
            }
        }
    }
}
