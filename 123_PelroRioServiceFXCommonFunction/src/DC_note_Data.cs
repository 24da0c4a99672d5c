/*
 * Holds two text members, note_master and note_deals, which serialize alphabetically by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_note_Data
    {
        [DataMember]
        public string note_master { get; set; }
        [DataMember]
        public string note_deals { get; set; }
    }
}
