/*
 * Carries, as a WCF data contract, an executable's name, thirteen positional argument strings and
 * two flag strings. Every member is a string, so all values travel as text and the receiver must
 * parse them.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// What a link click runs: the executable and its positional arguments, the columns of the link's function (the members of 029's ExeParam).
    /// </summary>
    [DataContract]
    public class DC_ExeParam
    {
        [DataMember]
        public string EXE_Name { get; set; }

        [DataMember]
        public string first { get; set; }

        [DataMember]
        public string second { get; set; }

        [DataMember]
        public string third { get; set; }

        [DataMember]
        public string fourth { get; set; }

        [DataMember]
        public string fifth { get; set; }

        [DataMember]
        public string sixth { get; set; }

        [DataMember]
        public string seventh { get; set; }

        /// <summary>
        /// Property names are the serialized member names, so eight through thirteen must keep
        /// these exact spellings to stay compatible with existing clients.
        /// </summary>
        [DataMember]
        public string eight { get; set; }

        [DataMember]
        public string nine { get; set; }

        [DataMember]
        public string ten { get; set; }

        [DataMember]
        public string eleven { get; set; }

        [DataMember]
        public string twelve { get; set; }

        [DataMember]
        public string thirteen { get; set; }

        /// <summary>
        /// These two flags are strings rather than bools, so their meaning depends on the text the
        /// sender puts in them.
        /// </summary>
        [DataMember]
        public string Requires_load_Click { get; set; }

        [DataMember]
        public string WaitForExeToexit { get; set; }
    }
}
