/*
 * Data contract describing one field of a fixed-length record. It covers the tag names, data type
 * and format, the total, integral and fractional lengths, padding direction and character, a
 * default, a sequence, a value, a filler and a mandatory marker. Every member is a string, so
 * lengths and sequence must be parsed by whoever lays out the record.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    #region FixedLengthFieldMapping

    /// <summary>
    /// Order runs from 0 to 13 with no repeats, so the serialised elements follow declaration order
    /// exactly. A new member needs its own Order value, because members sharing one are sorted
    /// alphabetically among themselves.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio.example/DataContracts/FixedLengthFieldMapping")]
    public class FixedLengthFieldMapping
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 0)]
        public string tagHeaderName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string tagName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string dataType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string totalLength { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string dataFormat { get; set; }

        /// <summary>
        /// The wire name is intergralLength as written, because DataMember takes the property name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string intergralLength { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string fractionalLength { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string paddingDirection { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string paddingCharacter { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string defaultValue { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string sequence { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string value { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string filler { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string mandatoryField { get; set; }
    }

    #endregion
}
