/*
 * Bundles a template name with a file's bytes and its extension as bytes; both arrays travel as
 * base64 text in XML, so 3 bytes become 4 characters.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class PayOfDataContract
    {
        [DataMember(Order = 1)]
        public string TemplateName { get; set; }
       
        [DataMember(Order = 2)]
        public byte[] FileData { get; set; }

        [DataMember(Order = 3)]
        public byte[] FileExtension { get; set; }
    }
}
