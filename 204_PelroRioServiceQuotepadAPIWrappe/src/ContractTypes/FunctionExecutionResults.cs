/*
 * Holds one field name and value pair plus an exception message as an XML contract item;
 * ProductDetailsResponse carries an array of these as its warning list, and a null string here is
 * written as a nil element rather than left out.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class FunctionExecutionResults
    {
        // Properties
        [XmlElement(IsNullable = true)]
        public string Field_Name { get; set; }

        [XmlElement(IsNullable = true)]
        public string Field_Value { get; set; }

        [XmlElement(IsNullable = true)]
        public string ExceptionMessage { get; set; }

    }
}
