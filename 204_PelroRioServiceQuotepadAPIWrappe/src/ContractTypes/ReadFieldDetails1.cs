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
    [XmlRoot("ReadFieldDetails", Namespace = "http://tempuri.org/", IsNullable = false)]
    public class ReadFieldDetails1
    {

        private ReadDataRequest iDataRequestField;

        [XmlElement(IsNullable = true)]
        public ReadDataRequest iDataRequest
        {
            get
            {
                return this.iDataRequestField;
            }
            set
            {
                this.iDataRequestField = value;
            }
        }
    }
}
