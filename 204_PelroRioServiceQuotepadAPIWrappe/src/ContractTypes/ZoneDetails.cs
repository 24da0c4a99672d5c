/*
 * Describes one zone within a template layout for XML exchange: its mapping and template
 * references, code, title, start and end indexes and expanded state.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class ZoneDetails
    {
        public int ULZM_ID { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_Layout_Mapping_ID { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_Template_Id { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_Zone_Code { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_Zone_Title { get; set; }

        /// <summary>
        /// The start and end indexes are strings, not ints, so a missing or non-numeric index
        /// deserializes without error and any range check falls to callers.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string ULZM_Start_Index { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_End_Index { get; set; }
        [XmlElement(IsNullable = true)]
        public string ULZM_ExpandedState { get; set; }
    }
}
