/*
 * Describes one configurable grid column of a template, with member names matching the column
 * aliases of the metadata query in DB_BasketEntry.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.BasketEntry.DataContracts
{
    [DataContract]
    public class BasketEntryUIColumns
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public string ColumnName { get; set; }
        [DataMember(Order = 3)]
        public string ColumnHeader { get; set; }
        [DataMember(Order = 4)]
        public string DataType { get; set; }
        [DataMember(Order = 5)]
        public string SourcingLink { get; set; }
        [DataMember(Order = 6)]
        public string DefaultValue { get; set; }
        /// <summary>
        /// The query supplies 1 or 0 here, derived from a 'Y' flag; the next two flags follow the
        /// same rule.
        /// </summary>
        [DataMember(Order = 7)]
        public bool VisibleYN { get; set; }
        [DataMember(Order = 8)]
        public bool ReadOnlyYN { get; set; }
        [DataMember(Order = 9)]
        public bool Mandatory { get; set; }
        [DataMember(Order = 10)]
        public string Formulae { get; set; }
        [DataMember(Order = 11)]
        public long SequenceNo { get; set; }
        [DataMember(Order = 12)]
        public string IsVector { get; set; }
        [DataMember(Order = 13)]
        public long TemplateID { get; set; }
        /// <summary>
        /// The stored formula with a leading tilde.
        /// </summary>
        [DataMember(Order = 14)]
        public string tildaSepFormulaColumns { get; set; }
        [DataMember(Order = 15)]
        public string Color { get; set; }
        /// <summary>
        /// The query turns a NULL or empty width into '0'; SortIndex follows the same rule.
        /// </summary>
        [DataMember(Order = 16)]
        public int Width { get; set; }
        [DataMember(Order = 17)]
        public int SortIndex { get; set; }
        [DataMember(Order = 18)]
        public string Feature1 { get; set; }
        [DataMember(Order = 19)]
        public string Feature2 { get; set; }
    }
}
