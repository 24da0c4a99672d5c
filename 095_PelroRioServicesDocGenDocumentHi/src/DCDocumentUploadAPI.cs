/*
 * Data contract returned by GetDetailsForDocumentUploadAPI, with five members in a fixed
 * serialization order; base64 holds raw bytes, which the data contract serializer encodes itself.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
    Name = "DCDocumentUploadAPI")]
    public class DCDocumentUploadAPI
    {
        [DataMember(
         Order = 1)]
        public string cifid { get; set; }

        [DataMember(
         Order = 2)]
        public string doctype { get; set; }

        [DataMember(
         Order = 3)]
        public string docName { get; set; }

        [DataMember(
         Order = 4)]
        public string documentExt { get; set; }

        [DataMember(
         Order = 5)]
        public byte[] base64 { get; set; }


    }
}
