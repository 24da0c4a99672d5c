/*
 * Carries one downloadable document over the service: its bytes, file extension and RFQ value, all
 * required, in serialization order 1 to 3.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.FinancialMarkupDocs
{
    public class DownloadDocResponse
    {
        [DataMember(Order = 1, IsRequired = true)]
        public byte[] BinaryData { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Extension { get; set;}

        [DataMember(Order = 3, IsRequired = true)]
        public string RFQ { get; set;}
    }
}
