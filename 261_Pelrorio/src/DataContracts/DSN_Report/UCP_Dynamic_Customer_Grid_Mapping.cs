/*
 * Describes one dynamic grid column, giving its field and display names, data type, sourcing,
 * default, visibility, mandatory setting, sequence and width, as twelve members serialized in
 * Order 1 to 12.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class UCP_Dynamic_Customer_Grid_Mapping
    {
        [DataMember(Order = 1)]
        public string Type { get; set; }

        [DataMember(Order = 2)]
        public string Field_Name { get; set; }

        [DataMember(Order = 3)]
        public string Display_Name { get; set; }

        [DataMember(Order = 4)]
        public string Data_Type { get; set; }

        [DataMember(Order = 5)]
        public string Sourcing_Link  { get; set; }

        [DataMember(Order = 6)]
        public string Default_Type { get; set; }

        [DataMember(Order = 7)]
        public string Visibility { get; set; }

        [DataMember(Order = 8)]
        public string Mandatory { get; set; }

        /// <summary>
        /// Column_Sequence and Column_Width are ints, so an absent element leaves 0 and non-numeric
        /// text fails deserialization, and sorting on Column_Sequence is numeric, putting 9 before
        /// 10.
        /// </summary>
        [DataMember(Order = 9)]
        public int Column_Sequence { get; set; }

        [DataMember(Order = 10)]
        public int Column_Width { get; set; }

        [DataMember(Order = 11)]
        public string Note_Deals { get; set; }

        [DataMember(Order = 12)]
        public string Active_YN { get; set; }
    }
}
