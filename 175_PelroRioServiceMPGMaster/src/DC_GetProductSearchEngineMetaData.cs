/*
 * Holds one column's metadata for a search grid, adding BlotterCode, an isCombineSearchColumn flag
 * and link settings to the grid-metadata fields. Every member has an explicit Order from 1 to 16,
 * so the serializer writes them in that sequence. A new member needs its own Order value to keep
 * the wire order predictable. Because no Name is given, renaming a property also renames its
 * element.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_GetProductSearchEngineMetaData
    {
        [DataMember(Order = 1)]
        public long Column_id
        { get; set; }
        [DataMember(Order = 2)]
        public string Blotter_Column
        { get; set; }
        [DataMember(Order = 3)]
        public string DataType
        { get; set; }
        [DataMember(Order = 4)]
        public string Sequence
        { get; set; }
        [DataMember(Order = 5)]
        public string Justification
        { get; set; }
        [DataMember(Order = 6)]
        public string Width
        { get; set; }
        [DataMember(Order = 7)]
        public string Colour
        { get; set; }
        [DataMember(Order = 8)]
        public string FontWeight
        { get; set; }
        [DataMember(Order = 9)]
        public string Header
        { get; set; }
        [DataMember(Order = 10)]
        public string Active_YN
        { get; set; }
        [DataMember(Order = 11)]
        public string BlotterCode
        { get; set; }
        [DataMember(Order = 12)]
        public string Filter_YN
        { get; set; }
        [DataMember(Order = 13)]
        public string Repeatable_YN
        { get; set; }
        [DataMember(Order = 14)]
        public string isCombineSearchColumn
        { get; set; }
        /// <summary>
        /// IS_LINK_YN and LINK_ACTION are upper-case here, so their element names differ from
        /// Is_Link_YN and Link_Action in the grid-fill contract.
        /// </summary>
        [DataMember(Order = 15)]
        public string IS_LINK_YN
        { get; set; }
        [DataMember(Order = 16)]
        public string LINK_ACTION
        { get; set; }
    }
}
