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
    public class GetEditRightsInfo
    {

        private long iTemplateIdField;

        private bool iTemplateIdFieldSpecified;

        private long iQueueIdField;

        private bool iQueueIdFieldSpecified;

        private string sEditGroupsField;

        private string sUserGroupNameField;

        private string g_strModeField;

        private string typeField;

        private string loginIDField;

        private string iEntityIdField;

        private string iSubTemplateIdField;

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

        public long iQueueId
        {
            get
            {
                return this.iQueueIdField;
            }
            set
            {
                this.iQueueIdField = value;
            }
        }

        [XmlIgnore]
        public bool iQueueIdSpecified
        {
            get
            {
                return this.iQueueIdFieldSpecified;
            }
            set
            {
                this.iQueueIdFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string sEditGroups
        {
            get
            {
                return this.sEditGroupsField;
            }
            set
            {
                this.sEditGroupsField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string sUserGroupName
        {
            get
            {
                return this.sUserGroupNameField;
            }
            set
            {
                this.sUserGroupNameField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string g_strMode
        {
            get
            {
                return this.g_strModeField;
            }
            set
            {
                this.g_strModeField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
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
        public string iSubTemplateId
        {
            get
            {
                return this.iSubTemplateIdField;
            }
            set
            {
                this.iSubTemplateIdField = value;
            }
        }
    }
}
