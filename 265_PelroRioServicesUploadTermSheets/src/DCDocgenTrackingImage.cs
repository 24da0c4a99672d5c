/*
 * Data contract for one generated document: deal, event, file bytes, output extension and target
 * file name, serialized in the fixed DataMember order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UploadTermSheets
{
    [DataContract]
    public class DCDocgenTrackingImage
    {

        [DataMember(Order = 1)]
        public string DealNo { get; set; }

        [DataMember(Order = 2)]
        public string Event { get; set; }

        [DataMember(Order = 3)]
        public byte[] GeneratedFileBytes { get; set; }

        [DataMember(Order = 4)]
        public string OutPutExtension { get; set; }

        [DataMember(Order = 5)]
        public string TargetFileName { get; set; }
    }
}
