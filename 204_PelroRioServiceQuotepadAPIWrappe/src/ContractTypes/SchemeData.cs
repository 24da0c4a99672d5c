/*
 * Carries one scheme's alias, code and name together with the product it belongs to, for XML
 * exchange in the shared contract namespace.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class SchemeData
    {
        // Properties
        [XmlElement(IsNullable = true)]
        public string Scheme_Alias { get; set; }

        /// <summary>
        /// Scheme_Code and Product_Id are plain ints, so they are always written and become 0 when
        /// the element is missing; the string members can instead be nil.
        /// </summary>
        public int Scheme_Code { get; set; }

        [XmlElement(IsNullable = true)]
        public string Scheme_Name { get; set; }

        [XmlElement(IsNullable = true)]
        public string Product_Name { get; set; }

        public int Product_Id { get; set; }

        [XmlElement(IsNullable = true)]
        public string Product_Code { get; set; }

        [XmlElement(IsNullable = true)]
        public string PC_Misc1 { get; set; }

        [XmlElement(IsNullable = true)]
        public string Strategy_Prefix { get; set; }

        [XmlElement(IsNullable = true)]
        public string Misc5 { get; set; }
    }
}
