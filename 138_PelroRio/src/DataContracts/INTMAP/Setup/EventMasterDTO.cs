/*
 * Carries one event record across a service boundary as a data contract: an identifier, code and
 * name, five free-text misc fields, and who created or last updated it and when. Values are plain
 * properties with no logic, so the serializer fills and reads them directly.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for EventMasterDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/EventMaster")]
    public class EventMasterDTO
    {
        /// <summary>
        /// Order fixes the element sequence in the serialized XML, so renumbering any member
        /// changes the wire shape that peers expect.
        /// </summary>
        [DataMember(Order = 1)]
        public long TELVODEX_Event_Id { get; set; }
        [DataMember(Order = 2)]
        public string TELVODEX_Event_Code { get; set; }
        [DataMember(Order = 3)]
        public string TELVODEX_Event_Name { get; set; }
        [DataMember(Order = 4)]
        public string TELVODEX_Misc1 { get; set; }
        [DataMember(Order = 5)]
        public string TELVODEX_Misc2 { get; set; }
        [DataMember(Order = 6)]
        public string TELVODEX_Misc3 { get; set; }
        [DataMember(Order = 7)]
        public string TELVODEX_Misc4 { get; set; }
        [DataMember(Order = 8)]
        public string TELVODEX_Misc5 { get; set; }
        [DataMember(Order = 9)]
        public string TELVODEX_Created_By { get; set; }
        [DataMember(Order = 10)]
        public DateTime TELVODEX_Created_At { get; set; }
        [DataMember(Order = 11)]
        public string TELVODEX_Updated_By { get; set; }
        [DataMember(Order = 12)]
        public DateTime TELVODEX_Updated_At { get; set; }


    }
}
