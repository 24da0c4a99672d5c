/*
 * Carries one template's descriptive values, a numeric Template_Id followed by eight strings,
 * serialized in the declared Order values.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class FieldForTemplateData
    {
        /// <summary>
        /// Template_Id is a long: an absent element leaves it at 0, and non-numeric text fails
        /// deserialization, whereas the string members accept any text.
        /// </summary>
        [DataMember(Order = 1)]
        public long Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 4)]
        public string Scheme { get; set; }

        [DataMember(Order = 5)]
        public string Asset_Class { get; set; }

        [DataMember(Order = 6)]
        public string Template_Prefix { get; set; }

        [DataMember(Order = 7)]
        public string HedgingType { get; set; }

        [DataMember(Order = 8)]
        public string Control_type { get; set; }

        [DataMember(Order = 9)]
        public string What_If_Prefix { get; set; }
    }
}
