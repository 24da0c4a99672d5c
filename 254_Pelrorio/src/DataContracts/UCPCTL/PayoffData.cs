/*
 * Pairs a template id with an image held as raw bytes, which are sent base64-encoded in XML.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class PayoffData
    {
        [DataMember(Order = 1)]
        public string Template_ID { get; set; }
       
        [DataMember(Order = 2)]
        public byte[] File_Image { get; set; }
    }
}
