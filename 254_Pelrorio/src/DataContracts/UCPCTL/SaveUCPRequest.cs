/*
 * Request contract for a save call, made of eleven required string members: sXMLExcel, user,
 * template code, mode and note master identifiers, migration and entry settings, and four Misc
 * values. A message lacking any of them fails deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class SaveUCPRequest
    {
        /// <summary>
        /// sXMLExcel is a single string, so any XML it carries is neither parsed nor validated by
        /// this contract.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string sXMLExcel { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string sUserID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string sTemplateCodeScreen { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string sMode { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string sNoteMasterId { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string migrationMode { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string entryType { get; set; }
        /// <summary>
        /// Misc1 to Misc4 are untyped extra strings whose meaning is set only by the code that
        /// fills and reads them.
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string Misc1 { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string Misc2 { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Misc3 { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string Misc4 { get; set; }
    }
}
