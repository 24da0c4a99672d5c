/*
 * Pairs a product name with its ID for XML exchange; unlike SchemeData, the ID here is a nil-able
 * string, so an absent value stays null instead of becoming zero.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class ProductClassData
    {
        // Properties
        [XmlElement(IsNullable = true)]
        public string Product_Name { get; set; }

        [XmlElement(IsNullable = true)]
        public string Product_Id { get; set; }
       
    }
}
