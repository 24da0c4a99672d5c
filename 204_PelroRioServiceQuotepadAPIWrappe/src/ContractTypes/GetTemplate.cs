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
    public class GetTemplate
    {

        private string getLogInFvtsTemplateField;

        private long i_lngScheme_IDField;

        private bool i_lngScheme_IDFieldSpecified;

        private string strModeField;

        private string strUserIDField;

        private string sUserGroupField;

        private string sControlTypeField;

        private string iEntityIdField;

        [XmlElement(IsNullable = true)]
        public string getLogInFvtsTemplate
        {
            get
            {
                return this.getLogInFvtsTemplateField;
            }
            set
            {
                this.getLogInFvtsTemplateField = value;
            }
        }

        public long I_lngScheme_ID
        {
            get
            {
                return this.i_lngScheme_IDField;
            }
            set
            {
                this.i_lngScheme_IDField = value;
            }
        }

        [XmlIgnore]
        public bool I_lngScheme_IDSpecified
        {
            get
            {
                return this.i_lngScheme_IDFieldSpecified;
            }
            set
            {
                this.i_lngScheme_IDFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string StrMode
        {
            get
            {
                return this.strModeField;
            }
            set
            {
                this.strModeField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public string StrUserID
        {
            get
            {
                return this.strUserIDField;
            }
            set
            {
                this.strUserIDField = value;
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
        public string sControlType
        {
            get
            {
                return this.sControlTypeField;
            }
            set
            {
                this.sControlTypeField = value;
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
    }
}
