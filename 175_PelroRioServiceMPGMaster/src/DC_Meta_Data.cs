/*
 * Describes one grid column with the same twelve members, names and types as the grid-fill
 * metadata contract, minus Is_Link_YN and Link_Action. With no Order set, the serializer writes
 * them alphabetically, so a new member can land anywhere in the sequence.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_Meta_Data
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

    }
}
