/*
 * Describes one uploaded row of six string fields for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_RMUpload
    {
        /// <summary>
        /// Explicit Order values keep the wire sequence ID, Name, Email, Contact, Segment, Type;
        /// without them it would be alphabetical, starting with Contact.
        /// </summary>
        [DataMember(Order = 1)]
        public string ID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public string Email { get; set; }
        [DataMember(Order = 4)]
        public string Contact { get; set; }
        [DataMember(Order = 5)]
        public string Segment { get; set; }
        [DataMember(Order = 6)]
        public string Type { get; set; }
    }
}
