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
    public class GetMappedTabsDetails
    {

        private string sTemplateIdField;

        private string sQueueIdField;

        private string sModeField;

        private string sUserGroupField;

        private string user_IDField;

        [XmlElement(IsNullable = true)]
        public string sTemplateId
        {
            get
            {
                return this.sTemplateIdField;
            }
            set
            {
                this.sTemplateIdField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string sQueueId
        {
            get
            {
                return this.sQueueIdField;
            }
            set
            {
                this.sQueueIdField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string sMode
        {
            get
            {
                return this.sModeField;
            }
            set
            {
                this.sModeField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string sUserGroup
        {
            get
            {
                return this.sUserGroupField;
            }
            set
            {
                this.sUserGroupField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string User_ID
        {
            get
            {
                return this.user_IDField;
            }
            set
            {
                this.user_IDField = value;
            }
        }
    }
}
