/*
 * Serializable record for one event master row. Its property names match the column aliases of the
 * list query in Databse, so each returned row lines up with these members.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.EventMaster
{
    /// <summary>
    /// Data container for return or method parameter or contract (service)
    /// </summary>
    [DataContract(Name = "DC_EvetnMasterDetails")]
    public class DC_EvetnMasterDetails
    {
        /// <summary>
        /// Order values fix the serialized member order, from 1 to 5.
        /// </summary>
        [DataMember(Order = 1)]
        public int EventId { get; set; }

        [DataMember(Order = 2)]
        public string EventName { get; set; }

        [DataMember(Order = 3)]
        public string EventCode { get; set; }

        [DataMember(Order = 4)]
        public string EventCreatedBy { get; set; }

        [DataMember(Order = 5)]
        public DateTime EventCreatedAt { get; set; }
    }
}
