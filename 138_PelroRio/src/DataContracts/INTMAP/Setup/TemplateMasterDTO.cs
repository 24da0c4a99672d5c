/*
 * Carries one template record as a data contract: a long identifier, a code and a name, five
 * free-text misc fields, and creator and updater names with timestamps. It has the same member
 * layout and Orders as EventMasterDTO but its own contract namespace and member names, so the
 * serialized forms of the two are not interchangeable.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for TemplateMasterDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/TemplateMaster")]
    public class TemplateMasterDTO
    {
        [DataMember(Order = 1)]
        public long TELVODEX_Template_Id { get; set; }
        [DataMember(Order = 2)]
        public string TELVODEX_Template_Code { get; set; }
        [DataMember(Order = 3)]
        public string TELVODEX_Template_Name { get; set; }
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
        /// <summary>
        /// An unset DateTime is written as DateTime.MinValue rather than left out.
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime TELVODEX_Created_At { get; set; }
        [DataMember(Order = 11)]
        public string TELVODEX_Updated_By { get; set; }
        [DataMember(Order = 12)]
        public DateTime TELVODEX_Updated_At { get; set; }


    }
}
