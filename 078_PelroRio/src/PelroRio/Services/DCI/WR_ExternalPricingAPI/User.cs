using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.DCI.WR_ExternalPricingAPI
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class User
    {
        private string userIdField;

        private string userEntityField;

        public string userId
        {
            get
            {
                return userIdField;
            }
            set
            {
                userIdField = value;
            }
        }

        public string userEntity
        {
            get
            {
                return userEntityField;
            }
            set
            {
                userEntityField = value;
            }
        }
    }
}
