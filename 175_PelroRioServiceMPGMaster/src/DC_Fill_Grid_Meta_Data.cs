/*
 * Describes one grid column for WCF transfer: its id, source column, data type, sequence, layout
 * and styling, header text, Y/N-style flags and link settings. No member sets Order, so
 * DataContractSerializer writes the elements alphabetically by property name (Active_YN,
 * Blotter_Column, Colour, Column_id, and so on) rather than in declaration order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_Fill_Grid_Meta_Data
    {
        [DataMember]
        public long Column_id
        { get; set; }
        [DataMember]
        public string Blotter_Column
        { get; set; }
        [DataMember]
        public string DataType
        { get; set; }
        [DataMember]
        public string Sequence
        { get; set; }
        [DataMember]
        public string Justification
        { get; set; }
        /// <summary>
        /// Width is an int here, whereas the search-engine metadata contract carries Width as a
        /// string.
        /// </summary>
        [DataMember]
        public int Width
        { get; set; }
        [DataMember]
        public string Colour
        { get; set; }
        [DataMember]
        public string FontWeight
        { get; set; }
        [DataMember]
        public string Header
        { get; set; }
        [DataMember]
        public string Filter_YN
        { get; set; }
        [DataMember]
        public string Active_YN
        { get; set; }
        [DataMember]
        public string Repeatable_YN
        { get; set; }        
        /// <summary>
        /// Unlike the string flags above, Is_Link_YN is a single char, so it holds exactly one
        /// character and defaults to '\0' when unset.
        /// </summary>
        [DataMember]
        public char Is_Link_YN
        { get; set; }        
        [DataMember]
        public string Link_Action
        { get; set; }
    }
}
