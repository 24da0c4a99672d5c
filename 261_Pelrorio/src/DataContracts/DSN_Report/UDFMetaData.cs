/*
 * Holds metadata for one field, namely names, data type, sourcing link, default value, validation
 * type and several behaviour settings, as eleven strings serialized in Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class UDFMetaData
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2)]
        public string Field_Display_Name { get; set; }

        [DataMember(Order = 3)]
        public string DataType { get; set; }

        [DataMember(Order = 4)]
        public string Sourcing_Link  { get; set; }

        /// <summary>
        /// Field_Default_Value is text whatever DataType says, so converting it to the declared
        /// type is left to whatever reads it.
        /// </summary>
        [DataMember(Order = 5)]
        public string Field_Default_Value { get; set; }

        [DataMember(Order = 6)]
        public string Validation_Type { get; set; }

        /// <summary>
        /// Mandatory, Deal_Entry, Read_Only, Mutation and Unique are strings rather than bools, and
        /// nothing here restricts their values.
        /// </summary>
        [DataMember(Order = 7)]
        public string Mandatory { get; set; }

        [DataMember(Order = 8)]
        public string Deal_Entry { get; set; }

        [DataMember(Order = 9)]
        public string Read_Only { get; set; }

        [DataMember(Order = 10)]
        public string Mutation { get; set; }

        [DataMember(Order = 11)]
        public string Unique { get; set; }
    }
}
