/*
 * Returns one document type string for the primary party and one for each of four joint parties.
 * Each is a separate member, not a list.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class GetDocumentTypes_Response
    {
        [DataMember()]
        public string PrimaryDocType { get; set; }

        /// <summary>
        /// A joint slot that is never set serializes as null.
        /// </summary>
        [DataMember()]
        public string Joint1DocType { get; set; }

        [DataMember()]
        public string Joint2DocType { get; set; }

        [DataMember()]
        public string Joint3DocType { get; set; }

        [DataMember()]
        public string Joint4DocType { get; set; }
    }
}
