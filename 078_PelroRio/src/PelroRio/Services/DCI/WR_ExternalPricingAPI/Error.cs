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
    public class Error
    {
        private string[] messageFieldsField;

        private string messageCodeField;

        private string messageField;

        public string[] messageFields
        {
            get
            {
                return messageFieldsField;
            }
            set
            {
                messageFieldsField = value;
            }
        }

        public string messageCode
        {
            get
            {
                return messageCodeField;
            }
            set
            {
                messageCodeField = value;
            }
        }

        public string message
        {
            get
            {
                return messageField;
            }
            set
            {
                messageField = value;
            }
        }
    }
}
