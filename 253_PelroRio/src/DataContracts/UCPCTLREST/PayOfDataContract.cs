/*
 * Pairs a template name with file bytes; FileExtension is also a byte array, so callers have to
 * encode the extension text to bytes and decode it back.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class PayOfDataContract
    {
        [DataMember(Order = 1)]
        public String TemplateName { get; set; }
        [DataMember(Order = 2)]
        public Byte[] FileData { get; set; }
        [DataMember(Order = 3)]
        public Byte[] FileExtension { get; set; }
    }
}
